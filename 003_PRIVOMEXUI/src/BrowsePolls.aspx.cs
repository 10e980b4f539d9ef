/*
 * Public polls page. Like the notices page, it takes its intro, heading, title and keywords from
 * the stored page record named BrowsePolls.aspx and counts a view.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI
{
    public class BrowsePolls : BasePage
    {
        protected Literal ltr_Content;
        protected ObjectDataSource ods_Polls;
        protected GridView GridView_PollsList;

        protected void Page_Load(object sender, EventArgs e)
        {
            var page = BLL.Pages.Pages.GetPageById("BrowsePolls.aspx");
            if (page != null)
            {
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سايت نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword))
                {
                    PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
                }

            }

            // The question texts of the polls returned by Polls.GetPolls(0, 5, true) are added as
            // keywords. Count is read directly, so a null return would throw here.
            var activePolls = Polls.GetPolls(0, 5, true);
            if (activePolls.Count > 0)
            {
                // Each question text is followed by a comma, so two questions "X" and "Y" give
                // "X,Y,".
                var keywords = activePolls.Aggregate("", (current, item) => current + item.QuestionText + ",");
                PRIVOMEX.Helpers.AddKeywords(Header, keywords);
            }
        }
    }
}
