/*
 * An admin page for member profiles: a grid lists the members, and a form edits one member at a
 * time. Selecting a row fills the form from the stored member, the member's e-mail from its
 * Membership account, and an image URL, and it stores the member id in ltr_Id. Save builds a new
 * member tied to the selected user name. Update reloads the stored member by ltr_Id, overwrites it
 * from the form, keeps the old picture unless a new one is uploaded, and then copies the e-mail to
 * the Membership account. Other grid commands change quota use and confirmation, and RowDataBound
 * sets up those buttons for each row.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Drawing;
using PRIVOMEX.BLL.Members;


namespace PRIVOMEX.UI.Admin
{
   public class ManagmentMemberships : BasePage
   {
      protected GridView GridView_Users;
      protected ObjectDataSource ObjectDataSource_Users;
      protected DropDownList DropDownListUserNames;
      protected ObjectDataSource ObjectDataSourceUserNames;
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
      protected Literal ltr_Id;
      protected Button Button_Save1;
      protected Button Button_Update;
      protected Button Button_Delete;

      #region "Button"

      /// <summary>
      /// Deletes each checked row's member by the id in its Ltr_Id literal, then clears the form.
      /// The user-name list is rebound together with the grid, so both are read again on this
      /// postback.
      /// </summary>
      protected void Button_Delete_Click(object sender, EventArgs e)
      {
         CheckBox chkselect;
         Literal litid;

         foreach (GridViewRow row in GridView_Users.Rows)
         {
            if (row.RowType == DataControlRowType.DataRow)
            {
               // The checkbox and id literal are looked up by name in each row, so these names
               // must match the grid's template controls.
               chkselect = (CheckBox)row.FindControl("CheckBox_Delete");
               if (chkselect.Checked == true)
               {
                  litid = (Literal)row.FindControl("Ltr_Id");
                  Members.Delete((int.Parse(litid.Text)));
               }
            }
         }
         TextBoxFirstName.Text = string.Empty;
         TextBoxLastName.Text = string.Empty;
         TextBoxOrderId.Text = string.Empty;
         TextBoxLicenceId.Text = string.Empty;
         TextBoxGrade.Text = string.Empty;
         TextBoxAddress.Text = string.Empty;
         TextBoxTel.Text = string.Empty;
         TextBoxWebSite.Text = string.Empty;
         TextBoxQuota.Text = string.Empty;
         TextBoxQuotaUsed.Text = string.Empty;
         TextBoxStudyPlace.Text = string.Empty;
         Editor.InnerHtml = string.Empty;
         ImagePersonal.ImageUrl = string.Empty;
         ltr_Id.Text = string.Empty;

         DropDownListUserNames.DataBind();

         GridView_Users.SelectedIndex = -1;
         GridView_Users.DataBind();
      }

      protected void Button_Save1_Click(object sender, EventArgs e)
      {
         try
         {
            // Only an empty first or last name is rejected, and this happens before any Members
            // object is built.
            if (TextBoxFirstName.Text == "" || TextBoxLastName.Text == "")
            {
               Label_Message.Text = "لطفا نام و نام خانوادگی را وارد نمایید.";
               return;
            }

            Members member = new Members();

            // Group and degree are assigned only when their lists have items. With an empty list
            // the Members default stays, and a selected value must convert to an integer or the
            // catch block reports the error.
            if (DropDownListGroups.Items.Count > 0)
               member.GroupId = System.Convert.ToInt32(DropDownListGroups.SelectedValue);

            // The selected user-name item supplies two values: its text becomes MemberName and its
            // value becomes Email.
            member.MemberName = DropDownListUserNames.SelectedItem.Text;
            member.FirstName = TextBoxFirstName.Text;
            member.LastName = TextBoxLastName.Text;
            member.OrderId = TextBoxOrderId.Text;
            member.LicenceId = TextBoxLicenceId.Text;

            // Grade, Quota and QuotaUsed are read as bytes, so only 0–255 is accepted. Anything outside
            // that range, or non-numeric, throws and shows the generic error. A blank field leaves
            // the Members default in place.
            if (!string.IsNullOrEmpty(TextBoxGrade.Text))
               member.Grade = System.Convert.ToByte(TextBoxGrade.Text);

            if (!string.IsNullOrEmpty(TextBoxQuota.Text))
               member.Quota = System.Convert.ToByte(TextBoxQuota.Text);

            if (!string.IsNullOrEmpty(TextBoxQuotaUsed.Text))
               member.QuotaUsed = System.Convert.ToByte(TextBoxQuotaUsed.Text);

            // The address is stored through ConvertToHtml and turned back with ConvertToText when
            // a row is selected.
            member.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);
            member.Tel = TextBoxTel.Text;
            member.WebSite = TextBoxWebSite.Text;
            member.Description = Editor.InnerHtml;
            // New members are saved as confirmed. Update sets the same flag to true whatever the
            // member's current state.
            member.IsConfirmed = true;
            member.Email = DropDownListUserNames.SelectedValue;

            if (DropDownListDegrees.Items.Count > 0)
               member.DegreeId = System.Convert.ToInt32(DropDownListDegrees.SelectedValue);
            member.StudyingPlace = TextBoxStudyPlace.Text;
            // With no file uploaded, PersonalImage keeps the default of a new Members object.
            if (FileUploadImage.HasFile)
                member.PersonalImage = FileUploadImage.FileBytes;

            // Results are handled as follows: a positive value clears the form and rebinds, -1 is
            // the duplicate case, -2 has its own message, and any other value or an exception gets
            // the generic error.
            int result = member.Insert();

            if (result > 0)
            {
                Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";

                TextBoxFirstName.Text = string.Empty;
                TextBoxLastName.Text = string.Empty;
                TextBoxOrderId.Text = string.Empty;
                TextBoxLicenceId.Text = string.Empty;
                TextBoxGrade.Text = string.Empty;
                TextBoxAddress.Text = string.Empty;
                TextBoxTel.Text = string.Empty;
                TextBoxWebSite.Text = string.Empty;
                TextBoxQuota.Text = string.Empty;
                TextBoxQuotaUsed.Text = string.Empty;
                TextBoxStudyPlace.Text = string.Empty;
                Editor.InnerHtml = string.Empty;
                TextBoxEmail.Text = string.Empty;
                ltr_Id.Text = string.Empty;

                ImagePersonal.ImageUrl = string.Empty;
                // The user-name list is rebound after a successful insert, so it is read again
                // along with the grid.
                DropDownListUserNames.DataBind();
                GridView_Users.SelectedIndex = -1;
                GridView_Users.DataBind();

            }
            else
            if (result == -1)
            {
               //Exceptions.RecordAlreadyExistsException
               Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";

            }
            else if (result == -2)
            {
                Label_Message.Text = "مقدار سهميه استفاده شده بايد کمتر يا مساوي مقدار سهميه باشد.";
            }
            else
            {
               //unknown exception
               Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
         }
         catch (Exception)
         {
            //unknown exception
            Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
         }
      }


      /// <summary>
      /// Update does nothing without a selected row. It starts from the stored member, so values
      /// the form does not edit, such as MemberName, keep their stored values and are used below
      /// for the Membership lookup.
      /// </summary>
      protected void Button_Update_Click(object sender, EventArgs e)
      {
         if (ltr_Id.Text == "")
            return;

         // The id comes back from ltr_Id, which was set when the row was selected.
         Members member = Members.GetMemberById(System.Convert.ToInt32(ltr_Id.Text));
            
         member.Id = int.Parse(ltr_Id.Text);
         if (DropDownListGroups.Items.Count > 0)
            member.GroupId = System.Convert.ToInt32(DropDownListGroups.SelectedValue);
         member.FirstName = TextBoxFirstName.Text;
         member.LastName = TextBoxLastName.Text;
         member.OrderId = TextBoxOrderId.Text;
         member.LicenceId = TextBoxLicenceId.Text;

         if (!string.IsNullOrEmpty(TextBoxGrade.Text))
            member.Grade = System.Convert.ToByte(TextBoxGrade.Text);
         if (!string.IsNullOrEmpty(TextBoxQuota.Text))
            member.Quota = System.Convert.ToByte(TextBoxQuota.Text);
         if (!string.IsNullOrEmpty(TextBoxQuotaUsed.Text))
            member.QuotaUsed = System.Convert.ToByte(TextBoxQuotaUsed.Text);
         member.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);
         member.Tel = TextBoxTel.Text;
         member.WebSite = TextBoxWebSite.Text;
         member.Description = Editor.InnerHtml;
         member.IsConfirmed = true;
         if (DropDownListDegrees.Items.Count > 0)
            member.DegreeId = System.Convert.ToInt32(DropDownListDegrees.SelectedValue);
         member.StudyingPlace = TextBoxStudyPlace.Text;
         // On update the e-mail comes from TextBoxEmail, unlike Save, which takes the selected
         // value of the user-name list.
         member.Email = TextBoxEmail.Text;
         // When no new file is uploaded, the stored image is read back by member id and assigned
         // again, so Update is handed the current picture.
         member.PersonalImage = FileUploadImage.HasFile ? FileUploadImage.FileBytes : Members.GetImageToByteArray(member.Id);

         if (member.Update())
         {
             Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

             // The Membership account with the member's name gets the new e-mail only after the
             // profile update succeeds, only if the account exists and only if the e-mail box is
             // not empty.
             MembershipUser user = Membership.GetUser(member.MemberName);
             if (user != null && !string.IsNullOrEmpty(TextBoxEmail.Text))
             {
                 user.Email = TextBoxEmail.Text;
                 Membership.UpdateUser(user);
             }

             TextBoxFirstName.Text = string.Empty;
             TextBoxLastName.Text = string.Empty;
             TextBoxOrderId.Text = string.Empty;
             TextBoxLicenceId.Text = string.Empty;
             TextBoxGrade.Text = string.Empty;
             TextBoxAddress.Text = string.Empty;
             TextBoxTel.Text = string.Empty;
             TextBoxWebSite.Text = string.Empty;
             TextBoxQuota.Text = string.Empty;
             TextBoxQuotaUsed.Text = string.Empty;
             TextBoxStudyPlace.Text = string.Empty;
             Editor.InnerHtml = string.Empty;
             ImagePersonal.ImageUrl = string.Empty;
             TextBoxEmail.Text = string.Empty;
             ltr_Id.Text = string.Empty;

             GridView_Users.SelectedIndex = -1;
             GridView_Users.DataBind();
         }
         else
         {

            Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
         }

      }
      
      #endregion

      #region "GridView"

      /// <summary>
      /// Each command's argument is taken as the member id. Every command except Select rebinds the
      /// grid only when its BLL call returns true; otherwise nothing changes and no message is
      /// shown.
      /// </summary>
      protected void GridView_Users_RowCommand(object sender, GridViewCommandEventArgs e)
      {
         switch (e.CommandName)
         {
               case "Select":
                  int id = System.Convert.ToInt32(e.CommandArgument);
                  Members member = Members.GetMemberById(id);
                  if (member == null)
                  {
                     return;
                  }

                  // The member's GroupId and DegreeId are assigned to the lists as SelectedValue,
                  // so the matching values must be among the list items.
                  DropDownListGroups.SelectedValue = member.GroupId.ToString();

                  TextBoxFirstName.Text = member.FirstName;
                  TextBoxLastName.Text = member.LastName;
                  TextBoxOrderId.Text = member.OrderId;
                  TextBoxLicenceId.Text = member.LicenceId;
                  TextBoxGrade.Text = member.Grade.ToString();
                  TextBoxAddress.Text = Helpers.ConvertToText(member.Address);
                  TextBoxTel.Text = member.Tel;
                  TextBoxWebSite.Text = member.WebSite;
                  TextBoxQuota.Text = member.Quota.ToString();
                  TextBoxQuotaUsed.Text = member.QuotaUsed.ToString();

                  Editor.InnerHtml = member.Description;
                  DropDownListDegrees.SelectedValue = member.DegreeId.ToString();
                  TextBoxStudyPlace.Text = member.StudyingPlace;
                  // The picture is not put into the page. The browser requests it from the image
                  // handler, whose URL carries the member id.
                  ImagePersonal.ImageUrl = "~/Handler/ImageHandler.ashx?id=" + member.Id;
                  ltr_Id.Text = member.Id.ToString();

                  MembershipUser user = Membership.GetUser(member.MemberName);
                  // The e-mail is not part of Members and is read from the Membership account
                  // named by MemberName. When there is no account, the box is left empty.
                  TextBoxEmail.Text = user != null ? user.Email : string.Empty;

                  break;

               case "Increament":
                  id = System.Convert.ToInt32(e.CommandArgument);
                  if (Members.IncreamentQuotaUsed(id))
                  {
                     GridView_Users.SelectedIndex = -1;
                     GridView_Users.DataBind();
                  }

                  break;

               case "Decreament":
                  id = System.Convert.ToInt32(e.CommandArgument);
                  if (Members.DeacreamentQuotaUsed(id))
                  {
                     GridView_Users.SelectedIndex = -1;
                     GridView_Users.DataBind();
                  }

                  break;

               // Which of Activate or DeActivate a row sends is chosen in RowDataBound from the
               // row's state text.
               case "Activate":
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

         }
      }

      /// <summary>
      /// Runs for each bound row and adjusts only data rows. It enables the quota buttons, picks
      /// the activation command and icon, builds the name link and sets up the group link.
      /// </summary>
      protected void GridView_Users_RowDataBound(object sender, GridViewRowEventArgs e)
      {
         GridViewRow row = e.Row;

         if (row.RowType != DataControlRowType.DataRow)
         {
            return;
         }

         using (Literal ltrQuota = (Literal)row.FindControl("Ltr_Quota"))
         {
            using (Label lblQuotaUsed = (Label)row.FindControl("lbl_QuotaUsed"))
            {

               using (ImageButton imgbtnInc = (ImageButton)row.FindControl("imgbtn_Inc"))
               {
                  using (ImageButton imgbtnDec = (ImageButton)row.FindControl("imgbtn_Dec"))
                  {
                     // Decreasing is offered only while the used-quota text is not "0".
                     imgbtnDec.Enabled = (lblQuotaUsed.Text != "0");
                  }

                  // The comparison is on displayed text. For example, with Quota "5" and QuotaUsed
                  // "5", increasing is disabled and the used value is shown bold and red. With "3"
                  // and "5", the button stays enabled.
                  imgbtnInc.Enabled = (lblQuotaUsed.Text != ltrQuota.Text);
                  if (!imgbtnInc.Enabled)
                  {
                     lblQuotaUsed.Font.Bold = true;
                     lblQuotaUsed.ForeColor = Color.Red;
                  }
               }
            }
         }

         using (ImageButton imgbtnActive = (ImageButton)row.FindControl("imgbtn_Active"))
         {
            using (Literal ltrState = (Literal)row.FindControl("Ltr_State"))
            {
               // When the state text equals that value, the row is treated as active and its
               // button offers DeActivate with the Delete.gif icon. Any other state makes the
               // whole row bold and offers Activate with the checkmark icon.
               if (ltrState.Text == "فعال")
               {
                  imgbtnActive.CommandName = "DeActivate";
                  imgbtnActive.ToolTip = "غيرفعال کردن اطلاعات اين کاربر در سايت";
                  imgbtnActive.ImageUrl = "~/Images/Grid/Delete.gif";
               }
               else
               {
                  row.Font.Bold = true;
                  imgbtnActive.CommandName = "Activate";
                  imgbtnActive.ToolTip = "فعال کردن اطلاعات اين کاربر در سايت";
                  imgbtnActive.ImageUrl = "~/Images/Grid/checkmark.gif";
               }
            }
         }

         using (Literal ltrFirstName = (Literal)row.FindControl("Ltr_FirstName"))
         {
            using (Literal ltrLastName = (Literal)row.FindControl("Ltr_LastName"))
            {
               using (LinkButton lnkbtn = (LinkButton)row.FindControl("LinkButton_Name"))
               {
                  // The link text joins the first and last name literals with a space and is
                  // HTML-encoded before display.
                  if (lnkbtn != null)
                     lnkbtn.Text = Server.HtmlEncode(ltrFirstName.Text + " " + ltrLastName.Text);
               }
            }
         }


         using (HyperLink linkGroup = (HyperLink)row.FindControl("linkGroup"))
         {
            if (linkGroup != null)
            {
               // An empty group name is replaced by placeholder text and gets no URL. Otherwise
               // the group id becomes the first path segment, for example id 7 gives
               // "~/7/BrowseMembers.aspx".
               if (string.IsNullOrEmpty(linkGroup.Text))
                  linkGroup.Text = "انتخاب نشده";
               else
               {
                  using (Literal ltrId = (Literal)row.FindControl("Ltr_GroupId"))
                  {
                     if (ltrId != null)
                        linkGroup.NavigateUrl = string.Format("~/{0}/BrowseMembers.aspx", ltrId.Text);
                  }
               }
            }
         }

      }

      #endregion

      #region "Page"

      protected void Page_Load(object sender, EventArgs e)
      {
         Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت مشخصات اعضا");
      }

      #endregion
      
   }
}
