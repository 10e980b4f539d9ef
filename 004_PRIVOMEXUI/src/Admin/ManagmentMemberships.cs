/*
 * Edits member profiles from one admin page. GridView_Users lists the members. Its Select command
 * fills the form and ltr_Id, and Save, Update and Delete then act on the form or on the ticked
 * rows before resetting it. Save creates a member for the login chosen in DropDownListUserNames,
 * taking the member name from the item text and the email from the item value. Update reloads the
 * stored member, overwrites it with the form, and on success also copies a non-empty email onto
 * the membership account. RowDataBound turns each row's state into an Activate or DeActivate
 * button, which RowCommand passes to Members.SetConfirmedMember.
 */
using System;
using System.Web;
using System.Web.Security;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentMemberships : BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_Users;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Users;
        /// <summary>
        /// Lists login names. When saving, the item text becomes MemberName and the item value
        /// becomes Email. The list is rebound after a successful Save and after Delete.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DropDownListUserNames;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceUserNames;
        protected System.Web.UI.WebControls.DropDownList DropDownListGroups;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceGroups;
        protected System.Web.UI.WebControls.TextBox TextBoxFirstName;
        protected System.Web.UI.WebControls.TextBox TextBoxLastName;
        protected System.Web.UI.WebControls.TextBox TextBoxGrade;
        protected System.Web.UI.WebControls.TextBox TextBoxEmail;
        protected System.Web.UI.WebControls.TextBox TextBoxWebSite;
        protected System.Web.UI.WebControls.TextBox TextBoxTel;
        protected System.Web.UI.WebControls.TextBox TextBoxAddress;
        protected System.Web.UI.WebControls.TextBox TextBoxStudyPlace;
        protected System.Web.UI.WebControls.DropDownList DropDownListDegrees;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDegrees;
        protected System.Web.UI.WebControls.TextBox TextBoxLicenceId;
        protected System.Web.UI.WebControls.TextBox TextBoxOrderId;
        protected System.Web.UI.WebControls.TextBox TextBoxSignUpDate;
        protected System.Web.UI.WebControls.TextBox TextBoxQuota;
        protected System.Web.UI.WebControls.TextBox TextBoxQuotaUsed;
        /// <summary>
        /// Optional uploaded picture. When no file is chosen, Save leaves PersonalImage unset and
        /// Update keeps the stored image.
        /// </summary>
        protected System.Web.UI.WebControls.FileUpload FileUploadImage;
        protected System.Web.UI.WebControls.Image ImagePersonal;
        /// <summary>
        /// The description is stored exactly as this control's InnerHtml holds it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTextArea Editor;
        protected System.Web.UI.WebControls.Label Label_Message;
        /// <summary>
        /// Id of the member chosen in the grid. Update does nothing while it is empty.
        /// </summary>
        protected System.Web.UI.WebControls.Literal ltr_Id;
        protected System.Web.UI.WebControls.Button Button_Save1;
        protected System.Web.UI.WebControls.Button Button_Update;
        protected System.Web.UI.WebControls.Button Button_Delete;

        /// <summary>
        /// Deletes every ticked member on the grid's current page, using the id in each row's
        /// Ltr_Id literal. It then clears the form and rebinds both the user-name list and the
        /// grid. TextBoxEmail is not cleared here, unlike after Save and Update.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView_Users.Rows)
            {
                if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    var cb = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBox_Delete");

                    if (cb.Checked)
                    {
                        var ltrID = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_Id");

                        // Each member is deleted by a separate call, so a failure part way leaves
                        // the earlier members already deleted.
                        Members.Delete(Int32.Parse(ltrID.Text));
                    }
                }
            }

            TextBoxFirstName.Text = String.Empty;

            TextBoxLastName.Text = String.Empty;

            TextBoxOrderId.Text = String.Empty;

            TextBoxLicenceId.Text = String.Empty;

            TextBoxGrade.Text = String.Empty;

            TextBoxAddress.Text = String.Empty;

            TextBoxTel.Text = String.Empty;

            TextBoxWebSite.Text = String.Empty;

            TextBoxQuota.Text = String.Empty;

            TextBoxQuotaUsed.Text = String.Empty;

            TextBoxStudyPlace.Text = String.Empty;

            Editor.InnerHtml = String.Empty;

            ImagePersonal.ImageUrl = String.Empty;

            ltr_Id.Text = String.Empty;

            DropDownListUserNames.DataBind();

            GridView_Users.SelectedIndex = -1;

            GridView_Users.DataBind();
        }

        /// <summary>
        /// Only first and last name are required, and every other field may be left blank. Any
        /// conversion or lookup error, such as a grade above 255 or a quota that is not a number,
        /// ends in the catch with the general failure message.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                if (TextBoxFirstName.Text == "" || TextBoxLastName.Text == "")
                {
                    Label_Message.Text = "لطفا نام و نام خانوادگی را وارد نمایید.";

                    return;
                }

                var member = new Members();

                // The group's SelectedValue is read only when the list has items. With an empty
                // list, GroupId keeps the default of a new Members object.
                if(DropDownListGroups.Items.Count>0)
                    member.GroupId = Convert.ToInt32(DropDownListGroups.SelectedValue);

                // SelectedItem is null when the list is empty, so reading its Text throws and the
                // catch reports a failure.
                member.MemberName = DropDownListUserNames.SelectedItem.Text;
                
                member.FirstName = TextBoxFirstName.Text;

                member.LastName = TextBoxLastName.Text;

                member.OrderId = TextBoxOrderId.Text;

                member.LicenceId = TextBoxLicenceId.Text;

                // Blank number fields are skipped and keep their defaults. Convert.ToByte accepts
                // 0 to 255, so a grade of "300" throws OverflowException. Convert.ToSingle parses
                // quotas with the current culture.
                if (!String.IsNullOrEmpty(TextBoxGrade.Text))
                    member.Grade = Convert.ToByte(TextBoxGrade.Text);

                if (!String.IsNullOrEmpty(TextBoxQuota.Text))
                    member.Quota = Convert.ToSingle(TextBoxQuota.Text);

                if (!String.IsNullOrEmpty(TextBoxQuotaUsed.Text))
                    member.QuotaUsed = Convert.ToSingle(TextBoxQuotaUsed.Text);

                // The address is stored through Helpers.ConvertToHtml, and the Select command
                // reverses this with Helpers.ConvertToText when filling the form.
                member.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);

                member.Tel = TextBoxTel.Text;

                member.WebSite = TextBoxWebSite.Text;

                member.Description = Editor.InnerHtml;

                // A member created here starts confirmed, so the grid shows it as active.
                member.IsConfirmed = true;
                
                member.Email = DropDownListUserNames.SelectedValue;

                if (DropDownListDegrees.Items.Count > 0)
                    member.DegreeId = Convert.ToInt32(DropDownListDegrees.SelectedValue);

                member.StudyingPlace = TextBoxStudyPlace.Text;

                if (FileUploadImage.HasFile)
                    member.PersonalImage = FileUploadImage.FileBytes;

                // Insert's codes: above zero means saved, -1 means already registered, -2 means
                // the used quota is greater than the quota, and any other value means failure. For
                // example, a quota of 10 with 12 used gives -2.
                int successCode = member.Insert();

                if (successCode > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";

                    TextBoxFirstName.Text = String.Empty;

                    TextBoxLastName.Text = String.Empty;

                    TextBoxOrderId.Text = String.Empty;

                    TextBoxLicenceId.Text = String.Empty;

                    TextBoxGrade.Text = String.Empty;

                    TextBoxAddress.Text = String.Empty;

                    TextBoxTel.Text = String.Empty;

                    TextBoxWebSite.Text = String.Empty;

                    TextBoxQuota.Text = String.Empty;

                    TextBoxQuotaUsed.Text = String.Empty;

                    TextBoxStudyPlace.Text = String.Empty;

                    Editor.InnerHtml = String.Empty;

                    TextBoxEmail.Text = String.Empty;

                    ImagePersonal.ImageUrl = String.Empty;

                    ltr_Id.Text = String.Empty;

                    // The user-name list is rebound after a successful insert, just as it is after
                    // Delete.
                    DropDownListUserNames.DataBind();

                    GridView_Users.SelectedIndex = -1;

                    GridView_Users.DataBind();

                }
                else if (successCode == -1)
                    Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else if (successCode == -2)
                    Label_Message.Text = "مقدار سهميه استفاده شده بايد کمتر يا مساوي مقدار سهميه باشد.";
                else
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        /// <summary>
        /// Starts from the stored member, so anything the form does not set, such as MemberName,
        /// keeps its stored value. Unlike Save, there is no try/catch here, so a conversion error
        /// such as a grade of "300" throws out of the handler instead of setting a message.
        /// </summary>
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (ltr_Id.Text != "")
            {
                var member = Members.GetMemberById(Convert.ToInt32(ltr_Id.Text));

                // The id is set again from ltr_Id, so the record written back is the one that was
                // loaded.
                member.Id = Int32.Parse(ltr_Id.Text);

                if (DropDownListGroups.Items.Count > 0)
                    member.GroupId = Convert.ToInt32(DropDownListGroups.SelectedValue);

                member.FirstName = TextBoxFirstName.Text;

                member.LastName = TextBoxLastName.Text;

                member.OrderId = TextBoxOrderId.Text;

                member.LicenceId = TextBoxLicenceId.Text;

                // As on Save, a blank grade or quota box leaves the value unchanged, which here
                // means the stored value.
                if (!String.IsNullOrEmpty(TextBoxGrade.Text))
                    member.Grade = Convert.ToByte(TextBoxGrade.Text);

                if (!String.IsNullOrEmpty(TextBoxQuota.Text))
                    member.Quota = Convert.ToSingle(TextBoxQuota.Text);

                if (!String.IsNullOrEmpty(TextBoxQuotaUsed.Text))
                    member.QuotaUsed = Convert.ToSingle(TextBoxQuotaUsed.Text);

                member.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);

                member.Tel = TextBoxTel.Text;

                member.WebSite = TextBoxWebSite.Text;

                member.Description = Editor.InnerHtml;

                member.IsConfirmed = true;

                // As on Insert, the group and degree are read only when their lists hold items;
                // otherwise the member keeps its stored ids.
                if (DropDownListDegrees.Items.Count > 0)
                    member.DegreeId = Convert.ToInt32(DropDownListDegrees.SelectedValue);

                member.StudyingPlace = TextBoxStudyPlace.Text;

                // The email comes from TextBoxEmail, not from the user-name list, so a blank box
                // stores an empty email on the member.
                member.Email = TextBoxEmail.Text;

                // Without a new upload, the stored image is read back with GetImageToByteArray, so
                // the member is written with its existing picture.
                member.PersonalImage = FileUploadImage.HasFile ? FileUploadImage.FileBytes : Members.GetImageToByteArray(member.Id);

                if (member.Update())
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                    // The membership account is found by the stored member name. Its email changes
                    // only when the member update succeeded, the account exists and the email box
                    // is not blank.
                    var user = Membership.GetUser(member.MemberName);

                    if (user != null)
                    {
                        if (!String.IsNullOrEmpty(TextBoxEmail.Text))
                        {
                            user.Email = TextBoxEmail.Text;

                            Membership.UpdateUser(user);
                        }
                    }

                    TextBoxFirstName.Text = String.Empty;

                    TextBoxLastName.Text = String.Empty;

                    TextBoxOrderId.Text = String.Empty;

                    TextBoxLicenceId.Text = String.Empty;

                    TextBoxGrade.Text = String.Empty;

                    TextBoxAddress.Text = String.Empty;

                    TextBoxTel.Text = String.Empty;

                    TextBoxWebSite.Text = String.Empty;

                    TextBoxQuota.Text = String.Empty;

                    TextBoxQuotaUsed.Text = String.Empty;

                    TextBoxStudyPlace.Text = String.Empty;

                    Editor.InnerHtml = String.Empty;

                    ImagePersonal.ImageUrl = String.Empty;

                    TextBoxEmail.Text = String.Empty;

                    ltr_Id.Text = String.Empty;

                    GridView_Users.SelectedIndex = -1;

                    GridView_Users.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }
        }

        /// <summary>
        /// Select fills the form from one member. Activate and DeActivate set the confirmed flag
        /// for the id in CommandArgument, and the grid is rebound only when SetConfirmedMember
        /// returns true. Any other command is ignored.
        /// </summary>
        protected void GridView_Users_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                    
                case "Select":

                    var id = Convert.ToInt32(e.CommandArgument);

                    var member = Members.GetMemberById(id);

                    if (member == null) return;

                    // The group and degree lists are set by value, so they show the member's
                    // stored ids.
                    DropDownListGroups.SelectedValue = member.GroupId.ToString();

                    TextBoxFirstName.Text = member.FirstName;

                    TextBoxLastName.Text = member.LastName;

                    TextBoxOrderId.Text = member.OrderId;

                    TextBoxLicenceId.Text = member.LicenceId;

                    TextBoxGrade.Text = member.Grade.ToString();

                    // ConvertToText undoes the ConvertToHtml applied when saving, so the text box
                    // shows plain text.
                    TextBoxAddress.Text = Helpers.ConvertToText(member.Address);

                    TextBoxTel.Text = member.Tel;

                    TextBoxWebSite.Text = member.WebSite;

                    // Quotas are printed with float.ToString in the current culture, which is the
                    // same culture Convert.ToSingle reads them back with.
                    TextBoxQuota.Text = member.Quota.ToString();

                    TextBoxQuotaUsed.Text = member.QuotaUsed.ToString();

                    Editor.InnerHtml = member.Description;

                    DropDownListDegrees.SelectedValue = member.DegreeId.ToString();

                    TextBoxStudyPlace.Text = member.StudyingPlace;

                    // The picture is not loaded here. The URL sends the member id to the image
                    // handler, which serves the image when the browser requests it.
                    ImagePersonal.ImageUrl = "~/Handler/ImageHandler.ashx?id=" + member.Id;

                    ltr_Id.Text = member.Id.ToString();

                    // The email box shows the membership account's email, or stays blank when no
                    // account exists under the member name.
                    var user = System.Web.Security.Membership.GetUser(member.MemberName);

                    TextBoxEmail.Text = user != null ? user.Email : String.Empty;

                    break;

                case "Activate":

                    // Reuses the id declared in the Select case. All sections of a C# switch share
                    // one scope, so it cannot be declared again.
                    id = System.Convert.ToInt32(e.CommandArgument);

                    if (Members.SetConfirmedMember(id, true))
                    {
                        GridView_Users.SelectedIndex = -1;

                        GridView_Users.DataBind();
                    }

                    break;

                case "DeActivate":

                    id = System.Convert.ToInt32(e.CommandArgument);

                    if (Members.SetConfirmedMember(id, false))
                    {
                        GridView_Users.SelectedIndex = -1;

                        GridView_Users.DataBind();
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs for each row while the grid binds. Header, footer and pager rows lack these
        /// controls, so they return early.
        /// </summary>
        protected void GridView_Users_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            System.Web.UI.WebControls.GridViewRow row = e.Row;

            if (row.RowType != System.Web.UI.WebControls.DataControlRowType.DataRow) return;

            using (var imgState = (System.Web.UI.WebControls.ImageButton)row.FindControl("imgbtn_Active"))
            {
                using (var ltrState = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_State"))
                {
                    // The state literal is compared with one fixed text. On a match the row counts
                    // as active and its button issues DeActivate. Otherwise the row is made bold
                    // and the button issues Activate, the two commands RowCommand handles.
                    if (ltrState.Text == "فعال")
                    {
                        imgState.CommandName = "DeActivate";

                        imgState.ToolTip = "غيرفعال کردن اطلاعات اين کاربر در سايت";

                        imgState.ImageUrl = "~/Images/Grid/Delete.gif";
                    }
                    else
                    {
                        row.Font.Bold = true;

                        imgState.CommandName = "Activate";

                        imgState.ToolTip = "فعال کردن اطلاعات اين کاربر در سايت";

                        imgState.ImageUrl = "~/Images/Grid/checkmark.gif";
                    }
                }
            }

            using (var ltrFirstName = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_FirstName"))
            {
                using (var ltrLastName = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_LastName"))
                {
                    using (var lnkName = (System.Web.UI.WebControls.LinkButton)row.FindControl("LinkButton_Name"))
                    {
                        // Shows first and last name joined by a space. The result is HTML-encoded
                        // because a LinkButton writes its Text into the page unencoded.
                        if (lnkName != null) lnkName.Text = Server.HtmlEncode(ltrFirstName.Text + " " + ltrLastName.Text);
                    }
                }
            }

            using (var lnkGroupName = (System.Web.UI.WebControls.HyperLink)row.FindControl("linkGroup"))
            {
                if (lnkGroupName != null)
                {
                    // A member with no group gets a fixed placeholder text and no link. Otherwise
                    // the link points to that group's page; for example, group id 7 gives
                    // ~/7/BrowseMembers.aspx.
                    if (String.IsNullOrEmpty(lnkGroupName.Text))
                        lnkGroupName.Text = "انتخاب نشده";
                    else
                    {
                        using (var ltrGroupId = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_GroupId"))
                        {
                            if (ltrGroupId != null)
                                lnkGroupName.NavigateUrl = String.Format("~/{0}/BrowseMembers.aspx", ltrGroupId.Text);
                        }
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the page heading through the lbl_PageTitle control on every request.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت مشخصات اعضا");
        }
    
    }
}
