/*
 * Public page that shows the content block stored for "BrowseNotics.aspx" above a grid of notices.
 * Rows whose CheckBox_IsListed is unchecked are shown in bold. Page_Load counts a view of the
 * stored page and adds the page's keywords and the titles of all active notices to the header
 * keywords.
 */
using System.Linq;

namespace PRIVOMEX.UI
{
    public class BrowseNotics : BasePage
    {
        protected System.Web.UI.WebControls.Literal ltr_Content;
        protected System.Web.UI.WebControls.ObjectDataSource ods_Notics;
        protected System.Web.UI.WebControls.GridView grv_Notics;
        protected void grv_Notics_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            System.Web.UI.WebControls.GridViewRow row = e.Row;
            if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.Label lblId = (System.Web.UI.WebControls.Label)row.FindControl("Label_NoticId");
                System.Web.UI.WebControls.HyperLink lnk = (System.Web.UI.WebControls.HyperLink)row.FindControl("HyperLink_Notics");
                System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBox_IsListed");

                // CheckBox_IsListed must exist in the row template, because it is read without a
                // null check. Example: an unchecked box makes the whole row bold, and a checked
                // one leaves it normal.
                row.Font.Bold = !cbox.Checked;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If no page is stored under this name, the content, title and page keywords keep
            // their markup defaults and no view is counted. The notice keywords are still added.
            PRIVOMEX.BLL.Pages.Pages page = PRIVOMEX.BLL.Pages.Pages.GetPageById("BrowseNotics.aspx");
            if (page != null)
            {
                // The content is HTML-decoded before it goes into the literal, so it renders as
                // markup.
                this.ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                this.Page.Title = string.Format("www.webcompany.example :: {0} :: شرکت نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword)) PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
            }
            var activeNotics = PRIVOMEX.BLL.Notics.Notics.GetActiveNotics();
            if (activeNotics.Count > 0)
            {
                // Each title is followed by a comma. Example: titles "A" and "B" give "A,B,", with
                // the trailing comma kept.
                string keyword = activeNotics.Aggregate("", (current, item) => current + (item.Title + ","));
                PRIVOMEX.Helpers.AddKeywords(Header, keyword);

            }
        }
    }
}
