/*
 * Public notices page. It fills its intro text, heading and title from the stored page record
 * named BrowseNotics.aspx and counts a view. It also adds that page's keywords and the titles of
 * the active notices to the header keywords. The grid bolds each notice whose CheckBox_IsListed is
 * unticked.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI
{
    public class BrowseNotics : BasePage
    {
        protected Literal ltr_Content;
        protected ObjectDataSource ods_Notics;
        protected GridView grv_Notics;

        protected void grv_Notics_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            var row = e.Row;

            if (row.RowType == DataControlRowType.DataRow)
            {
                var id = (Label)row.FindControl("Label_NoticId");
                var title = (HyperLink)row.FindControl("HyperLink_Notics");
                var isListed = (CheckBox)row.FindControl("CheckBox_IsListed");
                // Bold marks rows whose IsListed box is unticked.
                row.Font.Bold = !isListed.Checked;

            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            var page = BLL.Pages.Pages.GetPageById("BrowseNotics.aspx");
            if (page != null)
            {
                // The content is decoded so its stored HTML renders as markup in the literal.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سايت نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword))
                {
                    PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
                }
            }

            var activeNotics = Notics.GetActiveNotics();
            // Count is read directly, so GetActiveNotics must return an empty list rather than null
            // when there are none.
            if (activeNotics.Count > 0)
            {
                // Joins the titles with a comma after each one. The titles "A" and "B" give
                // "A,B,".
                var keywords = activeNotics.Aggregate("", (current, item) => current + item.Title + ",");
                PRIVOMEX.Helpers.AddKeywords(Header, keywords);
            }
        }
    }
}
