/*
 * Sends a signed-in user to the change-password page of their area. Engineers is checked before
 * Administrators, so a user in both roles goes to the Users page. Anyone else, signed in or not,
 * goes to the login page.
 */
namespace PRIVOMEX.UI
{
    public class Redirect : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (User.Identity.IsAuthenticated)
            {
                if (User.IsInRole("Engineers"))
                    Response.Redirect("~/Users/ChangePassword.aspx");
                else if (User.IsInRole("Administrators"))
                    Response.Redirect("~/Admin/ChangePassword.aspx");
                else
                    Response.Redirect("~/Login.aspx");
            }
            else
                Response.Redirect("~/Login.aspx");
        }
    }
}
