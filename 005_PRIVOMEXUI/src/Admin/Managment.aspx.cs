/*
 * Sets the title of the management statistics page on each load through
 * Helpers.InitialaizedPageTitle; the page has no other handlers.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Admin
{
    public partial class Managment : BasePage
    {
        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "آمارهای مدیریتی");
        }

        #endregion

    }
}
