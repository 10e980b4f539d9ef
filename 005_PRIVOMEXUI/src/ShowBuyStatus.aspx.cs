/*
 * Order status page for a user; its only code sets the page title on each load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI
{
    public partial class ShowBuyStatus : BasePage
    {
        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "وضعیت سفارشهای کاربر");
        }

        #endregion
    }
}
