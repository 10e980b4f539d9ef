using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PRIVOMEX.UI
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
           
        }
        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes sure both roles exist and seeds the admin accounts once, checking only whether
        /// "Admin" exists.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            try
            {
                if (!Roles.RoleExists("Administrators")) Roles.CreateRole("Administrators");
                if (!Roles.RoleExists("Users")) Roles.CreateRole("Users");

                System.Web.Security.MembershipUser user = System.Web.Security.Membership.GetUser("Admin");
                if (user == null)
                {

                    MembershipCreateStatus createStatus;
                    // createStatus is not checked, so the role assignment below throws if creation
                    // failed.
                    System.Web.Security.Membership.CreateUser("Admin", "<ADMIN_PASSWORD>", "info@shop.example", "Web Site Designer Name?", "<ADMIN_ANSWER>", true, out createStatus);
                    Roles.AddUserToRole("Admin", "Administrators");

                    System.Web.Security.Membership.CreateUser("Shop_Manager", "<MANAGER_PASSWORD>", "shop_manager@mail.example", "name", "<MANAGER_ANSWER>", true, out createStatus);
                    Roles.AddUserToRole("Shop_Manager", "Administrators");
                }
            }
            catch (Exception ex)
            {
 
            }
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
    }
}
