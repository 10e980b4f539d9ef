/*
 * Public page listing active links. It fills its intro text, title and keywords from the stored
 * page record keyed "BrowseLinks.aspx" and counts a view on it. It then binds the active links to
 * the grid and adds their names as extra keywords.
 */
using System;
using System.Linq;
using System.Web.UI;
using PRIVOMEX.BLL.Links;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class BrowseLinks : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("BrowseLinks.aspx");
            if (page != null)
            {
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword))
                    Helpers.AddKeywords(Header, page.PageKeyword);
            }
            var links = Links.GetActiveLinks();
            grv_Links.DataSource = links;
            grv_Links.DataBind();
            if (links.Count > 0)
            {
                // Each name is followed by a comma, so "A" and "B" give "A,B,". An empty list
                // skips this step, so no empty keyword string is added.
                var keys = links.Aggregate("", (current, item) => current + (item.LinkName + ","));
                Helpers.AddKeywords(Header, keys);
            }
        }

        #endregion
    }
}
