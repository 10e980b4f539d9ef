/*
 * Shows one content page chosen by the p query value. It loads the page, puts a list of links to
 * its child pages first when it has any, and writes the HTML-decoded content into ltr_Content. It
 * also sets the heading, the browser title and any keywords, and increments the view count on each
 * load. If p is missing or no page matches, nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public class PageDetails : BasePage
    {
        protected System.Web.UI.WebControls.Literal ltr_Content;

        protected void Page_Load(object sender, EventArgs e)
        {
            Header.DataBind();

            if (!String.IsNullOrEmpty(Request.QueryString["p"]))
            {
                var pageId = Request.QueryString["p"];

                var page = Pages.GetPageById(pageId);

                if (page != null)
                {
                    StringBuilder childPages = new StringBuilder();

                    if (page.HasChild)
                    {
                        childPages.Append("<ul>");

                        List<Pages> pages = Pages.GetChildPages(page.PageId, false);

                        foreach (var item in pages)
                        {
                            string content = "";

                            // Listed children are linked under ~/Pages/ and unlisted ones at the
                            // site root. For example, a listed page named about gives
                            // ~/Pages/about, resolved against the application path.
                            if (item.IsListed)
                                content += ResolveUrl(String.Format("~/Pages/{0}", item.PageName));
                            else
                                content += ResolveUrl(String.Format("~/{0}", item.PageName));

                            content = String.Format("<li><a href='{0}'>{1}</a></li>", content, item.PageTitle);

                            childPages.Append(content);
                        }

                        childPages.Append("</ul><br/>");
                    }

                    // PageContent is HTML-decoded and written as raw markup after the child list,
                    // which is empty when the page has no children.
                    ltr_Content.Text = childPages + Server.HtmlDecode(page.PageContent);

                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);

                    this.Page.Title = String.Format("www.sample-company.example :: {0} :: شرکت نمونه ", page.PageTitle);

                    if (!String.IsNullOrEmpty(page.PageKeyword))
                        Helpers.AddKeywords(Header, page.PageKeyword);

                    page.IncrementViewCount();
                }
            }

        }
    }
}
