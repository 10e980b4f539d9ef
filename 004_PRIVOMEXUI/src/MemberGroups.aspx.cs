/*
 * Public page that shows the content block stored for "Groups.aspx" above a grid of groups filled
 * by its data source. Page_Load sets the title and counts a view. It then adds the stored keywords
 * and every group title to the header keywords.
 */
using System.Linq;

namespace PRIVOMEX.UI
{
    public class MemberGroups : BasePage
    {
        protected System.Web.UI.WebControls.Literal ltr_Content;
        protected System.Web.UI.WebControls.ObjectDataSource ods_Groups;
        protected System.Web.UI.WebControls.GridView grv_Groups;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            PRIVOMEX.BLL.Pages.Pages page = PRIVOMEX.BLL.Pages.Pages.GetPageById("Groups.aspx");
            if (page != null)
            {
                this.ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                this.Page.Title = string.Format("www.webcompany.example :: {0} :: شرکت نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword)) PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
            }
            var groups = PRIVOMEX.BLL.Members.Groups.GetGroups();
            // GetGroups' result is used without a null check. An empty list adds no keywords.
            // Otherwise the titles are joined with a comma after each one, for example "A,B,".
            if (groups.Count > 0)
            {
                string keyword = groups.Aggregate("", (current, item) => current + (item.Title + ","));
                PRIVOMEX.Helpers.AddKeywords(Header, keyword);

            }
        }
    }
}
