using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.IO;
using System.Text.RegularExpressions;
using farhaniPersianDate;

namespace PRIVOMEX
{
    public static class Helpers
    {
        /// <summary>
        /// Converts string to html
        /// </summary>
        public static string ConvertToHtml(string content)
        {
            // Encoding must come first. Done after the replacements, it would turn the inserted
            // <br/> and &nbsp; into visible text. A null content comes back null from HtmlEncode,
            // and Replace then throws.
            content = HttpUtility.HtmlEncode(content);
            // Only pairs of spaces are replaced: three spaces become "&nbsp;&nbsp; ". A "\r\n"
            // keeps its "\r" before the <br/>.
            content = content.Replace("  ", "&nbsp;&nbsp;").Replace("\t", "&nbsp;&nbsp;&nbsp;").Replace("\n", "<br/>");

            return content;
        }

        public static string ConvertToText(string content)
        {
            content = HttpUtility.HtmlDecode(content);
            // This is not an exact inverse: &nbsp; decodes to U+00A0, not a plain space.
            content = content.Replace("<br/>", "\n");
            return content;
        }
        
        public static string GetFarsiDate(object _date, bool shortdate)
        {
            if (_date == null)
                throw new ArgumentNullException("_date");
            
            // Parsed from ToString under the current culture; text that does not parse throws
            // FormatException.
            DateTime date = DateTime.Parse(_date.ToString());
            
            if (date == DateTime.MinValue)
                return null;
            
            if (shortdate)
            {
                cDate _shortdate = new cDate();
                _shortdate.displyFormat = "YY;/;mm;/;dd";
                
                return _shortdate.fulDate(_shortdate.getPersianDate(date));
            }
            else
            {
                cDate _longdate = new cDate();
                _longdate.displyFormat = "dn;dd;MM;سال;yy";
                return _longdate.getPersianDate(date);
            }
        }
        
        /// <summary>
        /// Gets the Farsi date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="shortdate">if set to <c>true</c> [shortdate].</param>
        /// <returns></returns>
        public static string GetFarsiDate(DateTime date, bool shortdate)
        {
            if (date == DateTime.MinValue)
                return null;
            
            if (shortdate)
            {
                cDate _shortdate = new cDate();
                _shortdate.displyFormat = "YY;/;mm;/;dd";
                
                return _shortdate.fulDate(_shortdate.getPersianDate(date));
            }
            else
            {
                cDate _longdate = new cDate();
                _longdate.displyFormat = "dn;dd;MM;سال;yy";
                return _longdate.getPersianDate(date);
            }
        }
        
        public static string[] GetThemes()
        {

            //Check Cache
            if (HttpContext.Current.Cache["SiteThemes"] != null)
            {
                return (string[])HttpContext.Current.Cache["SiteThemes"];
            }
            else
            {
                string path = HttpContext.Current.Server.MapPath("~/App_Themes");

                string[] dirsName = Directory.GetDirectories(path);
                for (int iDir = 0; iDir < dirsName.Length; iDir++)
                    dirsName[iDir] = Path.GetFileName(dirsName[iDir]);

                CacheDependency dependency = new CacheDependency(path);
                // The directory dependency drops the entry when App_Themes changes, so added or
                // removed themes show up on the next call.
                HttpContext.Current.Cache.Insert("SiteThemes", dirsName, dependency);

                return dirsName;
            }
        }
            
        /// <summary>
        ///  Converting a string to abstract.
        /// </summary>
        public static string Abstract(this string str, int lenght, string continues)
        {
            if (str.Length > lenght)
            {
                // The cut backs up to the last space so no word is split. For example, "hello
                // world foo" with 8 and "..." gives "hello...". With no space the cut is hard, and
                // the result can exceed lenght by the length of continues.
                string _abstract = str.Substring(0, lenght);
                int lastSpace = _abstract.LastIndexOf(" ");
                if (lastSpace >= 0)
                    _abstract = _abstract.Remove(lastSpace);
                _abstract += continues;
                return _abstract;
            }
            return str;

        
        }
        
        /// <summary>
        /// Adds the keywords.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="keyword">The keyword.</param>
        public static void AddKeywords(HtmlHead header, string keyword)
        {
            HtmlMeta meta = new HtmlMeta();
            meta.Attributes.Add("name", "Keywords");
            meta.Attributes.Add("content", keyword);

            header.Controls.Add(meta);
        
        }
        
        /// <summary>
        /// Initialaizeds the page title.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="controlName">Name of the control.</param>
        /// <param name="pageTitle">The page title.</param>
        public static void InitialaizedPageTitle(Page page, string controlName, string pageTitle)
        {
            // Needs a master page holding a Literal with this ID; otherwise the cast or the Text
            // assignment throws.
            Literal literal = (Literal)page.Master.FindControl(controlName);
            literal.Text = pageTitle;
          
        }

        /// <summary>
        /// Pages whose records hold a title and text but that show an item picked by a query
        /// value, so no menu or sitemap may link to them bare.
        /// </summary>
        public static readonly List<string> RemovePageInMenuList = new List<string>
        {
            "AnswerDetails.aspx", "BrowseMembers.aspx", "NoticDetails.aspx", "PollsResult.aspx"
        };

        /// <summary>
        /// An absolute http or https address.
        /// </summary>
        public static bool IsValidUrlAddress(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// name@domain.suffix, without spaces.
        /// </summary>
        public static bool IsValidEmailAddress(string email)
        {
            return email != null && System.Text.RegularExpressions.Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Makes the account, in the given role, when it is missing: a default administrator at a
        /// site's start. A failure is thrown on, so that the start shows it; the role is given only
        /// to an account that was made.
        /// </summary>
        public static void CreateMissingUser(string userName, string password, string email, string passwordQuestion, string passwordAnswer, string roleName)
        {
            if (Membership.GetUser(userName) != null) return;
            MembershipCreateStatus status;
            Membership.CreateUser(userName, password, email, passwordQuestion, passwordAnswer, true, out status);
            if (status != MembershipCreateStatus.Success) throw new MembershipCreateUserException(status);
            Roles.AddUserToRole(userName, roleName);
        }

        private static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex REGEX_LINE_BREAKS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|\n\s+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>
        /// The masters' rendered html with its whitespace shrunk. Whitespace between two tags becomes
        /// one space rather than nothing, so inline elements keep their gap; then a line break plus the
        /// indentation after it becomes one space. Pre, textarea and script blocks (the first group)
        /// are matched whole and kept: a textarea's value, preformatted text and a script's line
        /// comments stay as they are.
        /// </summary>
        public static string ShrinkWhitespace(string html)
        {
            html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
            return REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");
        }
    }
}
