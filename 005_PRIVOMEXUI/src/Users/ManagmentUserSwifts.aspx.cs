/*
 * Page listing the transfers a user has paid; its only code sets the page title on each load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Users
{
    public partial class ManagmentUserSwifts : BasePage
    {
        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "حواله های واریزی کاربر");
        }

        #endregion
    }
}
