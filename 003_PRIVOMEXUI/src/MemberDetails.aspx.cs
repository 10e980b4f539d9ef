/*
 * Shows one member's profile, chosen by the numeric query value m. Full details are shown for
 * confirmed members or to Administrators; anyone else sees the message placeholder instead. In
 * both cases the title, keywords, view count and every field literal are filled. Empty strings and
 * zero numbers show a fixed not-registered text, and most free-text fields are HTML-encoded before
 * display.
 */
using System;
using System.Text;
using PRIVOMEX.BLL.Members;
using System.Web.UI;

namespace PRIVOMEX.UI
{
    public partial class MemberDetails : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Request.QueryString["m"])) return;
            int memberId;
            if (!int.TryParse(this.Request.QueryString["m"], out memberId)) return;
            Members member = Members.GetMemberById(memberId);
            if (member == null) return;

            // ShowMessage is always set to the opposite of ShowInfo, so exactly one of the two
            // placeholders is visible.
            if (member.IsConfirmed || this.User.IsInRole("Administrators"))
            {
                ShowInfo.Visible = true;
                ShowMessage.Visible = !ShowInfo.Visible;
            }
            else
            {
                ShowInfo.Visible = false;
                ShowMessage.Visible = !ShowInfo.Visible;
            }

            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", Server.HtmlEncode(member.FirstName + " " + member.LastName));
            Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", Server.HtmlEncode(member.FirstName + " " + member.LastName));
            member.IncrementViewCount();

            StringBuilder sb = new StringBuilder();
            sb.Append(member.FirstName).Append(",");
            sb.Append(member.LastName).Append(",");
            // Keywords are the first name, the last name, both joined without a space, and the
            // group name, each followed by a comma; "X" and "Y" in group "G" give "X,Y,XY,G,".
            sb.Append(member.FirstName + member.LastName).Append(",");
            sb.Append(member.GroupName).Append(",");

            Helpers.AddKeywords(Header, sb.ToString());
            // The group link only gets a target for a positive group id; id 0 shows the
            // not-registered text with no link.
            if (member.GroupId > 0)
                linkGroups.NavigateUrl = string.Format("~/{0}/BrowseMembers.aspx", member.GroupId);

            linkGroups.Text = member.GroupId == 0 ? "ثبت نشده" : Groups.GetGroupById(member.GroupId).Title;



            ltrFirstName.Text = string.IsNullOrEmpty(member.FirstName) ? "ثبت نشده" : Server.HtmlEncode(member.FirstName);
            ltrLastName.Text = string.IsNullOrEmpty(member.LastName) ? "ثبت نشده" : Server.HtmlEncode(member.LastName);

            ltrOrderId.Text = string.IsNullOrEmpty(member.OrderId) ? "ثبت نشده" : Server.HtmlEncode(member.OrderId);
            ltrLicenceId.Text = string.IsNullOrEmpty(member.LicenceId) ? "ثبت نشده" : Server.HtmlEncode(member.LicenceId);
            // Grade, Quota and QuotaUsed treat 0 as not recorded, so a stored zero shows the
            // not-registered text rather than "0".
            ltrGrade.Text = member.Grade == 0 ? "ثبت نشده" : member.Grade.ToString();
            // The address goes through ConvertToHtml and then HtmlDecode instead of HtmlEncode, so
            // the markup it produces is rendered.
            ltrAddress.Text = string.IsNullOrEmpty(member.Address) ? "ثبت نشده" : Server.HtmlDecode(Helpers.ConvertToHtml(member.Address));
            ltrTel.Text = string.IsNullOrEmpty(member.Tel) ? "ثبت نشده" : Server.HtmlEncode(member.Tel);
            ltrWebSite.Text = string.IsNullOrEmpty(member.WebSite) ? "ثبت نشده" : Server.HtmlEncode(member.WebSite);
            ltrQuota.Text = member.Quota == 0 ? "ثبت نشده" : member.Quota.ToString();
            ltrQuotaUsed.Text = member.QuotaUsed == 0 ? "ثبت نشده" : member.QuotaUsed.ToString();
            // The profile forms' editor stores the description HTML-encoded: it is shown as typed.
            ltrDesription.Text = member.Description;
            ltrDegree.Text = member.DegreeId == 0 ? "ثبت نشده" : Degrees.GetDegreeById(member.DegreeId).Title;
            ltrStudyingPlace.Text = string.IsNullOrEmpty(member.StudyingPlace) ? "ثبت نشده" : Server.HtmlEncode(member.StudyingPlace);

            // The picture comes from the image handler; ASP.NET query string keys are
            // case-insensitive, so "id" here matches the handler's "Id".
            ImagePersonal.ImageUrl = "~/Handler/ImageHandler.ashx?id=" + member.Id;
            ltrEmail.Text = string.IsNullOrEmpty(member.Email) ? "ثبت نشده" : Server.HtmlEncode(member.Email);
        }

        #endregion
    }
}
