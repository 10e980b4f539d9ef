/*
 * Code-behind for the page where a signed-in member edits their own profile. On a first request,
 * BindData looks the member up by login name, fills every field, keeps the record id in ltr_Id and
 * reads the e-mail from the membership store. The update click reloads that record by ltr_Id,
 * overwrites it from the form, marks it unconfirmed, saves it, copies the e-mail to the membership
 * user and rebinds. Postbacks skip BindData, so the member's edits are not replaced before the
 * click handler reads them.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.Security;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.UsersProfile
{
    public class ManagmentMemberships : BasePage
    {
        protected DropDownList DropDownListGroups;
        protected ObjectDataSource ObjectDataSourceGroups;
        protected TextBox TextBoxFirstName;
        protected TextBox TextBoxLastName;
        protected TextBox TextBoxGrade;
        protected TextBox TextBoxEmail;
        protected TextBox TextBoxWebSite;
        protected TextBox TextBoxTel;
        protected TextBox TextBoxAddress;
        protected TextBox TextBoxStudyPlace;
        protected DropDownList DropDownListDegrees;
        protected ObjectDataSource ObjectDataSourceDegrees;
        protected TextBox TextBoxLicenceId;
        protected TextBox TextBoxOrderId;
        protected TextBox TextBoxSignUpDate;
        protected TextBox TextBoxQuota;
        protected TextBox TextBoxQuotaUsed;
        protected FileUpload FileUploadImage;
        protected System.Web.UI.WebControls.Image ImagePersonal;
        protected HtmlTextArea Editor;
        protected Label Label_Message;
        /// <summary>
        /// Member id set by BindData. While it is empty, as when no member matched the login, the
        /// update click does nothing.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Update;

        #region Methods

        public void BindData()
        {

            // The login name is the lookup key here. The update click instead passes the numeric
            // id from ltr_Id.
            var members = BLL.Members.Members.GetMemberById(User.Identity.Name);


            if (members == null)
            {
                Label_Message.Text = "کاربري با اين مشخصات در سايت ثبت نشده است";
                return;
            }

            DropDownListGroups.SelectedValue = members.GroupId.ToString();
            TextBoxFirstName.Text = members.FirstName;
            TextBoxLastName.Text = members.LastName;
            TextBoxOrderId.Text = members.OrderId;
            TextBoxLicenceId.Text = members.LicenceId;
            TextBoxGrade.Text = members.Grade.ToString();
            // The address is saved through Helpers.ConvertToHtml and shown here through
            // ConvertToText, so both directions go through this helper pair.
            TextBoxAddress.Text = Helpers.ConvertToText(members.Address);
            TextBoxTel.Text = members.Tel;
            TextBoxWebSite.Text = members.WebSite;
            TextBoxQuota.Text = members.Quota.ToString();
            TextBoxQuotaUsed.Text = members.QuotaUsed.ToString();
            Editor.InnerHtml = members.Description;

            DropDownListDegrees.SelectedValue = members.DegreeId.ToString();
            TextBoxStudyPlace.Text = members.StudyingPlace;
            // The photo is served by a handler keyed by member id rather than embedded in the
            // page. For example, id 12 gives ~/Handler/ImageHandler.ashx?id=12.
            ImagePersonal.ImageUrl = "~/Handler/ImageHandler.ashx?id=" + members.Id;
            ltr_Id.Text = members.Id.ToString();

            // The e-mail comes from the membership account named by MemberName, not from the
            // member record. If no account is found, the box is left as it was.
            MembershipUser membershipUser = Membership.GetUser(members.MemberName);
            if (membershipUser != null)
            {
                TextBoxEmail.Text = membershipUser.Email;
            }

        }

        #endregion

        #region Function

        protected void Button_Update_Click(object sender, EventArgs e)
        {


            if (ltr_Id.Text != "")
            {
                // The stored record is reloaded first so that fields the form does not show, such
                // as MemberName used below, keep their saved values when Update writes the object.
                BLL.Members.Members members = BLL.Members.Members.GetMemberById(Convert.ToInt32(ltr_Id.Text));
                members.Id = int.Parse(ltr_Id.Text);
                members.GroupId = Convert.ToInt32(DropDownListGroups.SelectedValue);
                members.FirstName = TextBoxFirstName.Text;
                members.LastName = TextBoxLastName.Text;
                members.OrderId = TextBoxOrderId.Text;
                members.LicenceId = TextBoxLicenceId.Text;
                if (!string.IsNullOrEmpty(TextBoxGrade.Text))
                    members.Grade = Convert.ToByte(TextBoxGrade.Text);
                if (!string.IsNullOrEmpty(TextBoxQuota.Text))
                    members.Quota = Convert.ToByte(TextBoxQuota.Text);
                if (!string.IsNullOrEmpty(TextBoxQuotaUsed.Text))
                    members.QuotaUsed = Convert.ToByte(TextBoxQuotaUsed.Text);

                members.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);
                members.Tel = TextBoxTel.Text;
                members.WebSite = TextBoxWebSite.Text;
                members.Description = Editor.InnerHtml;
                // Every save clears IsConfirmed, so the member needs confirming again after each
                // edit.
                members.IsConfirmed = false;
                members.DegreeId = Convert.ToInt32(DropDownListDegrees.SelectedValue);
                members.StudyingPlace = TextBoxStudyPlace.Text;
                members.Email = TextBoxEmail.Text;
                // Without a new upload, the stored image is read back and written again, so the
                // update keeps the current photo.
                if (FileUploadImage.HasFile)
                {
                    members.PersonalImage = FileUploadImage.FileBytes;
                }
                else
                {
                    members.PersonalImage = BLL.Members.Members.GetImageToByteArray(members.Id);
                }

                // The membership e-mail is changed only after the member record saved, and only
                // when the box is non-empty. A failure there appends a note to the success message
                // and does not undo the save.
                if (members.Update())
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد<br/>" +
                                         "پس از تاييد مديريت اين اطلاعات قابل نمايش مي باشد";
                    try
                    {
                        MembershipUser membershipUser = Membership.GetUser(members.MemberName);
                        if (membershipUser != null && !string.IsNullOrEmpty(TextBoxEmail.Text))
                        {
                            membershipUser.Email = TextBoxEmail.Text;
                            Membership.UpdateUser(membershipUser);
                        }
                    }
                    catch (Exception)
                    {
                        Label_Message.Text += "<br/>پست الکترونيکي به دليل خطا بروز رساني نشد";
                    }
                    // Reloading from the store makes the form show exactly what was saved.
                    BindData();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ويرايش مشخصات");

            if (this.Page.IsPostBack) return;
            BindData();

        }
        #endregion
    }
}
