/*
 * Lists the active links in a grid beneath the editable page text, and adds the link names to the
 * page's meta keywords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using PRIVOMEX.BLL.Links;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.UI;

namespace PRIVOMEX.UI
{
    public partial class BrowseLinks : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("BrowseLinks.aspx");
            if (page != null)
            {
                // PageContent is HTML-decoded so encoded markup in it renders as HTML in the
                // literal.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.sample-site.example :: {0} :: شرکت نمونه  ", page.PageTitle);
                page.IncrementViewCount();
                if (!String.IsNullOrEmpty(page.PageKeyword)) Helpers.AddKeywords(Header, page.PageKeyword);
            }

            List<Links> list = Links.GetActiveLinks();
            grv_Links.DataSource = list;
            grv_Links.DataBind();
            if (list.Count > 0)
            {
                // Builds a comma-separated name list with a trailing comma, e.g. links "A" and "B"
                // give "A,B,".
                string keys = list.Aggregate("", (current, item) => current + item.LinkName + ",");
                Helpers.AddKeywords(Header, keys);
            }
        }
    }
}
