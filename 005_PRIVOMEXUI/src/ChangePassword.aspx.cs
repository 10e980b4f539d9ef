/*
 * Hosts the ASP.NET ChangePassword control, which performs the change through the membership
 * provider; the code behind only sets the page title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PRIVOMEX.UI
{
    public class ChangePassword : BasePage
    {
        protected System.Web.UI.WebControls.ChangePassword ChangePassword1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "تغيير کلمه عبور");
        }
    }
}
