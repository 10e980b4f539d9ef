/*
 * Sets the heading of the members' password change page. The ASP.NET ChangePassword control
 * handles the change itself.
 */
using System;
using System.Web.UI;

namespace PRIVOMEX.UI.UsersProfile
{
    public class ChangePassword : BasePage
    {
        protected System.Web.UI.WebControls.ChangePassword ChangePassword1;

        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", "تغيير کلمه عبور");
        }
    }
}
