using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRIVOMEX.BLL.ShopingCart;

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
        /// Makes sure both roles exist and seeds each admin account that is missing, with the
        /// passwords and answers web.config's appSettings hold. A failure is thrown on, so that the
        /// start shows it; the next start makes what is still missing.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            if (!Roles.RoleExists("Administrators")) Roles.CreateRole("Administrators");
            if (!Roles.RoleExists("Users")) Roles.CreateRole("Users");

            Helpers.CreateMissingUser("Admin", WebConfigurationManager.AppSettings["AdminPassword"], "info@shop.example", "Web Site Designer Name?", WebConfigurationManager.AppSettings["AdminAnswer"], "Administrators");
            Helpers.CreateMissingUser("Shop_Manager", WebConfigurationManager.AppSettings["ManagerPassword"], "shop_manager@mail.example", "name", WebConfigurationManager.AppSettings["ManagerAnswer"], "Administrators");
        }

        /// <summary>
        /// Mono's ProfileModule raises MigrateAnonymous only for an anonymous-id cookie that carries an
        /// expiry date, which a browser never sends back: a signed-in request that still carries the
        /// cookie is migrated here, where the module would do it. The cookie is then expired, as
        /// ClearAnonymousIdentifier (a no-op in Mono) would, and so is the one Mono mints anew for a
        /// signed-in visitor.
        /// </summary>
        protected void Application_PostMapRequestHandler(object sender, EventArgs e)
        {
            if (!Request.IsAuthenticated) return;
            if (Request.Cookies[".ASPXANONYMOUS"] != null)
                Profile_MigrateAnonymous(this, new ProfileMigrateEventArgs(Context, Request.AnonymousID));
            Response.Cookies.Set(new HttpCookie(".ASPXANONYMOUS") { Expires = new DateTime(1970, 1, 1) });
        }

        /// <summary>
        /// A visitor who logs in takes along the cart filled while anonymous, when it holds items (an
        /// empty one leaves the account's saved cart); the anonymous profile is let go.
        /// </summary>
        protected void Profile_MigrateAnonymous(object sender, ProfileMigrateEventArgs e)
        {
            Cart cart = (Cart)ProfileBase.Create(e.AnonymousID, false)["Cart"];
            if (cart.Items.Count > 0) e.Context.Profile["Cart"] = cart;
            ProfileManager.DeleteProfile(e.AnonymousID);
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
    }
}
