using System;
using System.Web;
using System.Web.Configuration;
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
        /// Creates the two roles and each default account on each start when they are missing, with
        /// the passwords and answers web.config's appSettings hold. A failure is thrown on, so that
        /// the start shows it; the next start makes what is still missing.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            if (!Roles.RoleExists("Administrators"))
            {
                Roles.CreateRole("Administrators");
            }
            if (!Roles.RoleExists("Engineers"))
            {
                Roles.CreateRole("Engineers");
            }

            // Each account is checked on its own, so one that is missing is made on a later start.
            Helpers.CreateMissingUser("Admin", WebConfigurationManager.AppSettings["AdminPassword"], "info@portal.example", "Web Site Designer Name?", WebConfigurationManager.AppSettings["AdminAnswer"], "Administrators");
            Helpers.CreateMissingUser("Site_Designer", WebConfigurationManager.AppSettings["DesignerPassword"], "designer@portal.example", "name", WebConfigurationManager.AppSettings["DesignerAnswer"], "Administrators");
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
    }
}
