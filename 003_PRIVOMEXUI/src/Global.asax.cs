using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using PRIVOMEX.BLL.Pages;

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
        /// Creates the two roles and the default accounts on each start when they are missing.
        /// Every exception is swallowed, so a failing membership store does not stop the
        /// application from starting.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            try
            {
                if (!Roles.RoleExists("Administrators"))
                {
                    Roles.CreateRole("Administrators");
                }
                if (!Roles.RoleExists("Engineers"))
                {
                    Roles.CreateRole("Engineers");
                }

                MembershipUser user = Membership.GetUser("Admin");
                // Only the absence of "Admin" is checked. If "Admin" exists, "Site_Designer" is
                // never created here, even when it is missing.
                if (user == null)
                {
                    MembershipCreateStatus status;
                    Membership.CreateUser("Admin", "ADMIN_PASSWORD_PLACEHOLDER", "info@portal.example", "Web Site Designer Name?", "site designer", true,out status);
                    // The status from CreateUser is not checked, so the role is assigned even when
                    // creation failed.
                    Roles.AddUserToRole("Admin", "Administrators");
                    Membership.CreateUser("Site_Designer", "ADMIN_PASSWORD_PLACEHOLDER", "designer@portal.example", "name", "designer", true,out status);
                    Roles.AddUserToRole("Site_Designer", "Administrators");
                }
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
