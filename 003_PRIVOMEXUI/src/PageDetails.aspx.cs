/*
 * Renders a content page chosen by name from the "p" query string. When the page has children, a
 * list of links to them is built and placed above the decoded page content. The title, keywords
 * and view count are then set. With no "p" value or an unknown name, only the header is bound and
 * the literal stays empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class PageDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Header.DataBind();
            if (!string.IsNullOrEmpty(Request.QueryString["p"]))
            {
                string pageName = Request.QueryString["p"];

                Pages page = Pages.GetPageById(pageName);

                if (page != null)
                {
                    StringBuilder strBuilder = new StringBuilder();

                    if (page.HasChild)
                    {
                        strBuilder.Append("<ul>");
                        var lstPages = Pages.GetChildPages(page.PageId, false);
                        string url;
                        foreach (var item in lstPages)
                        {
                            url = "";
                            // Listed child pages are linked under ~/Pages/ and the others at the
                            // site root. For example, a listed PageName of Intro resolves
                            // ~/Pages/Intro against the application path, which gives /Pages/Intro
                            // when the application sits at the root.
                            if (item.IsListed)
                                url += ResolveUrl(string.Format("~/Pages/{0}", item.PageName));
                            else
                                url += ResolveUrl(string.Format("~/{0}", item.PageName));
                            url = string.Format("<li><a href='{0}'>{1}</a></li>", HttpUtility.HtmlAttributeEncode(url), HttpUtility.HtmlEncode(item.PageTitle));
                            strBuilder.Append(url);
                        }
                        strBuilder.Append("</ul><br/>");
                    }

                    ltr_Content.Text = strBuilder + Server.HtmlDecode(page.PageContent);
                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                    this.Page.Title = string.Format("www.mivinia.ir :: {0} :: پرتال نمونه ", page.PageTitle);

                    // add keywords for search engines
                    if (!string.IsNullOrEmpty(page.PageKeyword))
                    {
                        Helpers.AddKeywords(Header, page.PageKeyword);
                    }
                    // A view is counted only when a page was found for the name.
                    page.IncrementViewCount();
                }
            }
        }
    }
}
