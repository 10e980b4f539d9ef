/*
 * Member page that hosts the standard ChangePassword control. Its code only sets the page title on
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI.UsersProfile
{
    public class ChangePassword : PRIVOMEX.BasePage
    {
        protected System.Web.UI.WebControls.ChangePassword ChangePassword1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "تغيير کلمه عبور");
        }
    }
}
