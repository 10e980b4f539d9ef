/*
 * Home page that combines the editable Default.aspx page text with three generated HTML blocks: a
 * slider of active notices, a scrolling list of the top ten member names, and a scrolling list of
 * active links. Each builder returns a finished HTML string and falls back to a single placeholder
 * item when its list is null or empty. Page_Load places the three strings into literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Members;
using PRIVOMEX.BLL.Links;
using System.Text;

namespace PRIVOMEX.UI
{
    public partial class Default : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("Default.aspx");
            if (page != null)
            {
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.sample-site.example :: {0} :: شرکت نمونه ", page.PageTitle);
                if (!String.IsNullOrEmpty(page.PageKeyword)) Helpers.AddKeywords(Header, page.PageKeyword);
                page.IncrementViewCount();
            }
            // Board and link HTML pass through HtmlDecode before display, while the member list is
            // used as built.
            Literal_Board.Text = Server.HtmlDecode(ShowBoard());
            ltrviewCounts.Text = ShowUsers(10);
            ltrlinks.Text = Server.HtmlDecode(ShowLinks());
        }

        private string ShowBoard()
        {

            List<Notics> lstForm = Notics.GetActiveNotics();
            // A null or empty notice list still returns the slider wrapper, holding one
            // placeholder item.
            if (lstForm == null || lstForm.Count < 1) return @"<div id=""slider""><ul><li><h5><a href='#'>فعلا هیچ اعلانی ثبت نشده است</a></h5></li></ul></div>";
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<div id=""slider""><ul>");

            foreach (Notics item in lstForm)
            {
                // Placeholders: {0} is the title, {1} the body passed through Helpers.Abstract
                // with 205 and " ...", {2} the notice URL such as ~/12/NoticDetails.aspx, resolved
                // against the application root.
                sb.AppendFormat(@"<li><h5><a href='{2}'>{0}</a></h5><p>{1}</p></li>",
                          item.Title, Helpers.Abstract(item.Body, 205, " ..."),
                           ResolveUrl(string.Format("~/{0}/NoticDetails.aspx", item.NoticId)));
            }
            sb.Append("</ul></div>");
            return sb.ToString();
        }

        public string ShowUsers(int count)
        {
            // count is handed straight to GetTopMemberOnlyNames; Page_Load passes 10.
            List<MemberOnlyName> lstForm = Members.GetTopMemberOnlyNames(count);
            if (lstForm == null || lstForm.Count < 1) return @"<marquee id=""PrivomexMarqUsers"" scrollamount=""3"" direction=""Up"" style=""height:100px;text-align:center;margin:25px;""><a href='#'>فعلا هیچ کاربری در سایت ثبت نشده است</a></marquee>";
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<marquee id=""PrivomexMarqUsers"" scrollamount=""3"" direction=""Up"" style=""height:100px;text-align:center;margin:25px;"">");
            foreach (MemberOnlyName item in lstForm)
            {
                sb.AppendFormat(@"<a href='{0}'>{1}</a><br/>",
                                ResolveUrl(string.Format("~/{0}/MemberDetails.aspx", item.Id)), Server.HtmlEncode(item.Name));

            }
            sb.Append("</marquee>");
            return sb.ToString();
        }

        public string ShowLinks()
        {
            List<Links> lstForm = Links.GetActiveLinks();
            if (lstForm == null || lstForm.Count < 1) return @"<marquee id=""PrivomexMarqLinks"" scrollamount=""3"" direction=""Up"" style=""height:100px;text-align:center;margin:25px;""><a href='#' >فعلا هیچ لینکی در سایت ثبت نشده است</a></marquee>";
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<marquee id=""PrivomexMarqLinks"" scrollamount=""3"" direction=""Up"" style=""height:100px;text-align:center;margin:25px;"">");
            foreach (Links item in lstForm)
            {
                // Each link opens in a new window, with its address and name written into the tag
                // as stored.
                sb.AppendFormat(@"<a href='{0}' target=""_blank"">{1}</a><br/>", item.LinkAddress, item.LinkName);

            }
            sb.Append("</marquee>");
            return sb.ToString();
        }
    }
}
