/*
 * Sends the visitor on by role. Signed-in Users go to the member password page, Administrators to
 * the root password page, and everyone else to login. Users is checked first, so someone in both
 * roles gets the member page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace PRIVOMEX.UI
{
    public class Redirect : PRIVOMEX.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (User.Identity.IsAuthenticated)
            {
                if (User.IsInRole("Users"))
                    Response.Redirect("~/UsersProfile/ChangePassword.aspx");
                else if (User.IsInRole("Administrators"))
                    Response.Redirect("~/ChangePassword.aspx");
                else
                    Response.Redirect("~/Login.aspx");
            }
            else
                Response.Redirect("~/Login.aspx");
        }
    }
}
