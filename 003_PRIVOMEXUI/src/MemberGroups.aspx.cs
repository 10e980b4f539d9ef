/*
 * Public groups page. It fills its intro text, title and keywords from the page record keyed
 * "Groups.aspx" and counts a view. It then appends every group title as extra keywords.
 */
using System;
using System.Linq;
using PRIVOMEX.BLL.Members;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class MemberGroups : BasePage
    {

        #region Events


        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("Groups.aspx");
            if (page != null)
            {
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", page.PageTitle);
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword))
                    Helpers.AddKeywords(Header, page.PageKeyword);
            }

            var groups = Groups.GetGroups();
            // With no groups no extra keywords are added. Otherwise each title is followed by a
            // comma, so "A" and "B" give "A,B,".
            if (groups.Count <= 0) return;
            var keyword = groups.Aggregate("", (current, item) => current + (item.Title + ","));
            Helpers.AddKeywords(Header, keyword);
        }


        #endregion
    }
}
