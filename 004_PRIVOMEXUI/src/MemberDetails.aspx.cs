/*
 * Shows one member's profile, chosen by the m query-string value that Global's rewrite supplies
 * for ~/{id}/MemberDetails.aspx. A missing, non-numeric or unknown id returns early with nothing
 * filled. The info panel is visible only for confirmed members or to Administrators. The fields,
 * keywords and view count are still filled and counted when the panel is hidden. Empty text fields
 * and zero numbers show a placeholder instead of a value.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;

using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI
{
    public partial class MemberDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each early return leaves every control at its markup default.
            if (string.IsNullOrEmpty(Request.QueryString["m"])) return;
            int memberId;
            if (!int.TryParse(Request.QueryString["m"], out memberId)) return;
            var member = Members.GetMemberById(memberId);
            if (member == null) return;

            #region Can Read Page
            // ShowInfo and ShowMessage are always opposite, so exactly one of them is visible.
            if (member.IsConfirmed || User.IsInRole("Administrators"))
            {
                ShowInfo.Visible = true;
                ShowMessage.Visible = !ShowInfo.Visible;
            }
            else
            {
                ShowInfo.Visible = false;
                ShowMessage.Visible = !ShowInfo.Visible;
            }
            #endregion

            // The full name is HTML-encoded before it goes into the title label and the browser
            // title.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", Server.HtmlEncode(string.Concat(member.FirstName, " ", member.LastName)));
            Page.Title = string.Format("www.samplesite.example :: {0} :: شرکت نمونه سهامی خاص ", Server.HtmlEncode(string.Concat(member.FirstName, " ", member.LastName)));

            // The view is counted whether or not the viewer may see the info panel.
            member.IncrementViewCount();

            #region add keywords
            // Keywords are the first name, the last name, both joined and the group name. For
            // example, X, Y and G give "X,Y,XY,G," with a trailing comma.
            var sb = new StringBuilder();
            sb.Append(member.FirstName).Append(",");
            sb.Append(member.LastName).Append(",");
            sb.Append(member.FirstName).Append(member.LastName).Append(",");
            sb.Append(member.GroupName).Append(",");
            Helpers.AddKeywords(Header, sb.ToString());
            #endregion

            #region link groups
            // A GroupId of 0 means no group: the link gets no URL and shows the placeholder. Group
            // 7 links to ~/7/BrowseMembers.aspx, which Global rewrites to BrowseMembers.aspx?m=7.
            if (member.GroupId > 0)
                linkGroups.NavigateUrl = $"~/{member.GroupId}/BrowseMembers.aspx";
            linkGroups.Text = (member.GroupId == 0) ? "ثبت نشده" : Groups.GetGroupById(member.GroupId).Title;
            #endregion

            // Text fields show the placeholder when null or empty, and otherwise their
            // HTML-encoded value.
            ltrFirstName.Text = string.IsNullOrEmpty(member.FirstName) ? "ثبت نشده" : Server.HtmlEncode(member.FirstName);
            ltrLastName.Text = string.IsNullOrEmpty(member.LastName) ? "ثبت نشده" : Server.HtmlEncode(member.LastName);
            ltrOrderId.Text = string.IsNullOrEmpty(member.OrderId) ? "ثبت نشده" : Server.HtmlEncode(member.OrderId);
            ltrLicenceId.Text = string.IsNullOrEmpty(member.LicenceId) ? "ثبت نشده" : Server.HtmlEncode(member.LicenceId);
            // For grade, quota and quota used, 0 is taken to mean nothing was recorded.
            ltrGrade.Text = (member.Grade == 0) ? "ثبت نشده" : member.Grade.ToString();
            ltrAddress.Text = string.IsNullOrEmpty(member.Address) ? "ثبت نشده" : Server.HtmlDecode(Helpers.ConvertToHtml(member.Address));
            ltrTel.Text = string.IsNullOrEmpty(member.Tel) ? "ثبت نشده" : Server.HtmlEncode(member.Tel);
            ltrWebSite.Text = string.IsNullOrEmpty(member.WebSite) ? "ثبت نشده" : Server.HtmlEncode(member.WebSite);
            ltrQuota.Text = (member.Quota == 0) ? "ثبت نشده" : member.Quota.ToString();
            ltrQuotaUsed.Text = (member.QuotaUsed == 0) ? "ثبت نشده" : member.QuotaUsed.ToString();
            // The profile forms' editor stores the description HTML-encoded: it is shown as typed.
            ltrDesription.Text = member.Description;
            // Degree 0 means none; any other id is looked up for its title.
            ltrDegree.Text = (member.DegreeId == 0) ? "ثبت نشده" : Degrees.GetDegreeById(member.DegreeId).Title;
            ltrStudyingPlace.Text = string.IsNullOrEmpty(member.StudyingPlace) ? "ثبت نشده" : Server.HtmlEncode(member.StudyingPlace);
            // The photo URL uses the ~/Handler/ prefix, which Global rewrites to the root
            // ImageHandler.ashx while keeping the query string.
            ImagePersonal.ImageUrl = string.Concat("~/Handler/ImageHandler.ashx?id=", member.Id);

            ltrEmail.Text = string.IsNullOrEmpty(member.Email) ? "ثبت نشده" : Server.HtmlEncode(member.Email);
        }
    }
}
