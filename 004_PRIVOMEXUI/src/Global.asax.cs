using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;

namespace PRIVOMEX.UI
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The pages link ~/{id}/X.aspx (nginx redirects ~/{id}/NoticDetails.aspx to ~/NoticDetails.aspx?n={id} for both sites) and ~/Pages/{name}, and name ~/Users/ and ~/Handler/ for what
        /// this site holds under UsersProfile/ and at its root; each page reads its id under its own key.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.AppRelativeCurrentExecutionFilePath;
            // Matches ~/{digits}/{page}.aspx. For example, ~/12/PollsResult.aspx becomes
            // ~/PollsResult.aspx with qid=12. Each page name in the pattern must be a key of
            // IdKeys, or the indexer below throws. The Pages and Users prefixes are 8 characters
            // long and Handler is 10. Only the Users, Handler and PageFiles branches carry the
            // request's own query string over.
            Match link = Regex.Match(path, @"^~/(\d+)/(MemberDetails|BrowseMembers|PollsResult|AnswerDetails)\.aspx$");
            if (link.Success)
                Context.RewritePath("~/" + link.Groups[2].Value + ".aspx", "", IdKeys[link.Groups[2].Value] + "=" + link.Groups[1].Value);
            else if (path.StartsWith("~/Pages/"))
                Context.RewritePath("~/PageDetails.aspx", "", "p=" + HttpUtility.UrlEncode(path.Substring(8)));
            else if (path.StartsWith("~/Users/"))
                Context.RewritePath("~/UsersProfile/" + path.Substring(8) + Request.Url.Query);
            else if (path.StartsWith("~/Handler/"))
                Context.RewritePath("~/" + path.Substring(10) + Request.Url.Query);
            else if (PageFiles.ContainsKey(path))
                Context.RewritePath(PageFiles[path] + Request.Url.Query);
        }

        /// <summary>
        /// Two pages read their page record (and so their menu link) under a name that is not their file's.
        /// </summary>
        private static readonly Dictionary<string, string> PageFiles = new Dictionary<string, string>
        {
            { "~/Polls.aspx", "~/CurrentPoll.aspx" }, { "~/Groups.aspx", "~/MemberGroups.aspx" }
        };

        /// <summary>
        /// The query key each rewritten page reads its id under. MemberDetails and BrowseMembers
        /// share m.
        /// </summary>
        private static readonly Dictionary<string, string> IdKeys = new Dictionary<string, string>
        {
            { "MemberDetails", "m" }, { "BrowseMembers", "m" }, { "PollsResult", "qid" }, { "AnswerDetails", "f" }
        };

        protected void Application_End(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates the roles and each default account that is missing, with the passwords and answers
        /// web.config's appSettings hold. A failure is thrown on, so that the start shows it; the
        /// next start makes what is still missing.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            #region Create Roles
            // The existence checks let this run on every start. Both default accounts below join
            // Administrators, so the roles are made first.
            if (!Roles.RoleExists("Administrators"))
                Roles.CreateRole("Administrators");
            if (!Roles.RoleExists("Engineers"))
                Roles.CreateRole("Engineers");
            #endregion

            #region Create User
            Helpers.CreateMissingUser("Admin", WebConfigurationManager.AppSettings["AdminPassword"], "info@samplesite.example", "Web Site Designer Name?", WebConfigurationManager.AppSettings["AdminAnswer"], "Administrators");
            Helpers.CreateMissingUser("Site_Designer", WebConfigurationManager.AppSettings["DesignerPassword"], "designer@samplesite.example", "name", WebConfigurationManager.AppSettings["DesignerAnswer"], "Administrators");
            #endregion
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
    }
}
