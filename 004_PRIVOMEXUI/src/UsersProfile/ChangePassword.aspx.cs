/*
 * Only sets the page heading through Helpers on each load; the declared ChangePassword1 control is
 * not used in code.
 */
using System;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI.UsersProfile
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
