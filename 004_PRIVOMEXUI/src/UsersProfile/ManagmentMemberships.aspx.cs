/*
 * Lets a signed-in member edit their own profile. BindData copies the member record found by the
 * current user name into the form and stores its id in ltr_Id. Button_Update_Click does nothing
 * while ltr_Id is empty; otherwise it reloads the record, overwrites it from the form and saves
 * it, then updates the membership e-mail and rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.UsersProfile
{
    public partial class ManagmentMemberships : BasePage
    {
        public void BindData()
        {
            Members mem = Members.GetMemberById(User.Identity.Name);
            if (mem == null)
            {
                Label_Message.Text = "کاربري با اين مشخصات در سايت ثبت نشده است";
                return;
            }
            DropDownListGroups.SelectedValue = mem.GroupId.ToString();
            TextBoxFirstName.Text = mem.FirstName;
            TextBoxLastName.Text = mem.LastName;
            TextBoxOrderId.Text = mem.OrderId;
            TextBoxLicenceId.Text = mem.LicenceId;
            TextBoxGrade.Text = mem.Grade.ToString();
            // The update passes the address through ConvertToHtml, and ConvertToText reverses that
            // for editing.
            TextBoxAddress.Text = Helpers.ConvertToText(mem.Address);
            TextBoxTel.Text = mem.Tel;
            TextBoxWebSite.Text = mem.WebSite;
            Editor.InnerHtml = mem.Description;
            DropDownListDegrees.SelectedValue = mem.DegreeId.ToString();
            TextBoxStudyPlace.Text = mem.StudyingPlace;
            // The picture is loaded through the image handler, with the member id in the query
            // string.
            ImagePersonal.ImageUrl = "~/Handler/ImageHandler.ashx?id=" + mem.Id;
            ltr_Id.Text = mem.Id.ToString();
            MembershipUser user = Membership.GetUser(mem.MemberName);
            if (user != null) TextBoxEmail.Text = user.Email;
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (ltr_Id.Text == "") return;
            // The record is fetched again by user name; ltr_Id only decides whether the handler
            // runs.
            Members member = Members.GetMemberById(User.Identity.Name);
            if (member == null)
            {
                Label_Message.Text = "کاربري با اين مشخصات در سايت ثبت نشده است";
                return;
            }
            member.GroupId = Convert.ToInt32(DropDownListGroups.SelectedValue);
            member.FirstName = TextBoxFirstName.Text;
            member.LastName = TextBoxLastName.Text;
            member.OrderId = TextBoxOrderId.Text;
            member.LicenceId = TextBoxLicenceId.Text;
            // An empty grade keeps the stored value; any other text must convert to a byte, 0 to
            // 255.
            if (!String.IsNullOrEmpty(TextBoxGrade.Text)) member.Grade = Convert.ToByte(TextBoxGrade.Text);
            member.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);
            member.Tel = TextBoxTel.Text;
            member.WebSite = TextBoxWebSite.Text;
            member.Description = Editor.InnerHtml;
            // Each save clears the confirmed flag, so edited details wait for approval again
            // before they are shown.
            member.IsConfirmed = false;
            member.DegreeId = Convert.ToInt32(DropDownListDegrees.SelectedValue);
            member.StudyingPlace = TextBoxStudyPlace.Text;
            member.Email = TextBoxEmail.Text;
            // Without a new upload, the existing image bytes are read back and saved unchanged.
            member.PersonalImage = FileUploadImage.HasFile
                                      ? FileUploadImage.FileBytes
                                      : Members.GetImageToByteArray(member.Id);
            if (member.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد<br/>پس از تاييد مديريت اين اطلاعات قابل نمايش مي باشد";
                // The e-mail is written to the membership store separately; a failure there only
                // appends a note, since the profile update has already been saved.
                try
                {
                    MembershipUser user = Membership.GetUser(member.MemberName);
                    if (user != null)
                    {
                        if (!String.IsNullOrEmpty(TextBoxEmail.Text))
                        {
                            user.Email = TextBoxEmail.Text;
                            Membership.UpdateUser(user);
                        }
                    }
                }
                catch (Exception)
                {
                    Label_Message.Text += "<br/>پست الکترونيکي به دليل خطا بروز رساني نشد";
                }
                // Rebinding fills the form with the values as they were saved.
                BindData();

            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ويرايش مشخصات");
            // Binding only on the first request keeps the posted form values intact for the update
            // handler.
            if (Page.IsPostBack) return;
            BindData();
        }
    }
}
