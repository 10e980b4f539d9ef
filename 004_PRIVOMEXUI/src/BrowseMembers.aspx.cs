/*
 * Shows a public page whose text, title and keywords come from the page record named
 * "BrowseMembers.aspx", alongside a grid of members. Each grid row gets its quota usage
 * highlighted when it equals the quota and a link labelled with the member's name. An optional
 * group id in the query adds the titles of that group's members as page keywords.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public class BrowseMembers : BasePage
    {
        protected Literal ltr_Content;
        protected ObjectDataSource ods_Members;
        protected GridView grv_Members;

        protected void grv_Members_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType != DataControlRowType.DataRow)
                return;

            using (var ltrQuota = (Literal) row.FindControl("Ltr_Quota"))
            using (var lblQuotaUsed = (Label) row.FindControl("lbl_QuotaUsed"))
            {
                // Compares the two values as text, so "10" and "10" match but differently
                // formatted equal numbers would not; a match turns the used quota bold red.
                if (lblQuotaUsed.Text == ltrQuota.Text)
                {
                    lblQuotaUsed.Font.Bold = true;
                    lblQuotaUsed.ForeColor = Color.Red;
                }
            }
            using (var ltrFName = (Literal) row.FindControl("Ltr_FirstName"))
            using (var ltrLName = (Literal) row.FindControl("Ltr_LastName"))
            using (var linkName = (HyperLink) row.FindControl("link_Name"))
            {
                // The name is HTML-encoded before becoming link text, e.g. first "Ali" and last
                // "Rezaei" give "Ali Rezaei".
                if (linkName != null)
                    linkName.Text = Server.HtmlEncode(ltrFName.Text + " " + ltrLName.Text);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Looks the page record up by file name; when none is found the content, title, view
            // count and page keywords are left alone.
            Pages modir = Pages.GetPageById("BrowseMembers.aspx");
            if (modir != null)
            {
                // Stored content is HTML-decoded before being written, so it is kept encoded and
                // rendered as markup here.
                ltr_Content.Text = Server.HtmlDecode(modir.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", modir.PageTitle);
                Page.Title = string.Format("www.sample-site.example :: {0} :: شرکت نمونه ", modir.PageTitle);

                // The view count goes up on every load, postbacks included.
                modir.IncrementViewCount();
                if (!string.IsNullOrEmpty(modir.PageKeyword))
                    Helpers.AddKeywords(Header, modir.PageKeyword);
            }

            // The optional m query value is a group id; when it is missing or not an integer, no
            // member keywords are added.
            if (string.IsNullOrEmpty(Request.QueryString["m"]))
                return;
            int groupId;
            if (!int.TryParse(Request.QueryString["m"], out groupId))
                return;

            var members = Members.GetMembers(groupId);
            if (members.Count <= 0)
                return;
            // Joins the titles of the group's members with commas, e.g. "A,B," with a trailing
            // comma.
            string keyword = members.Aggregate("", (current, item) => current + item.Title + ",");
            Helpers.AddKeywords(Header, keyword);
        }
    }
}
