using System;
using System.Web.Security;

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

        protected void Application_Start(object sender, EventArgs e)
        {
            try
            {
                #region Create Roles
                if (!Roles.RoleExists("Administrators"))
                    Roles.CreateRole("Administrators");
                if (!Roles.RoleExists("Engineers"))
                    Roles.CreateRole("Engineers");
                #endregion

                #region Create User
                var user = Membership.GetUser("Admin");
                if (user == null)
                {
                    System.Web.Security.MembershipCreateStatus createStatus;
                    Membership.CreateUser("Admin", "<ADMIN_PASSWORD>", "info@samplesite.example", "Web Site Designer Name?", "<SECURITY_ANSWER>", true, out createStatus);
                    Roles.AddUserToRole("Admin", "Administrators");

                    Membership.CreateUser("Site_Designer", "<ADMIN_PASSWORD>", "designer@samplesite.example", "name", "<SECURITY_ANSWER_2>", true, out createStatus);
                    Roles.AddUserToRole("Site_Designer", "Administrators");
                }
                #endregion
            }
            catch (Exception)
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
