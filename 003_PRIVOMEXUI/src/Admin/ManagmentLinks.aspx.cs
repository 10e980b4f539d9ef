/*
 * Admin page for the links list, following the same select-edit-save cycle as the groups page.
 * Selecting a row loads the address, name, priority, active flag and id into the form. Save
 * inserts a link, Update rewrites the link whose id ltr_Id holds, and Delete removes the checked
 * rows. Save and Update both stop with a message before any data call when
 * Helpers.IsValidUrlAddress rejects the address text.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Links;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentLinks : BasePage
    {

        #region Events

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in this.GridView_Links.Rows)
            {
                // Only data rows hold the CheckBox_Delete and Ltr_Id controls that the lookups
                // below cast without a null check.
                if (row.RowType != DataControlRowType.DataRow)
                    continue;
                CheckBox checkboxDelete = (CheckBox)row.FindControl("CheckBox_Delete");
                if (!checkboxDelete.Checked)
                    continue;
                Literal id = (Literal)row.FindControl("Ltr_Id");
                Links.Delete(int.Parse(id.Text));

            }
            // Every form field is reset, including the active flag and the hidden id, so the form
            // no longer points at a link that may just have been deleted.
            this.TextBox_Address.Text = string.Empty;
            this.TextBox_Name.Text = string.Empty;
            this.TextBox_Priority.Text = string.Empty;
            this.CheckBoxIsActive.Checked = false;
            this.ltr_Id.Text = string.Empty;
            this.GridView_Links.SelectedIndex = -1;
            this.GridView_Links.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                Links link = new Links();
                // The address is checked first, so an invalid address shows its own message and
                // nothing else is parsed or stored.
                if (!Helpers.IsValidUrlAddress(this.TextBox_Address.Text))
                {
                    this.Label_Message.Text = "لطفا يک آدرس معتبر براي وب سايت وارد نماييد.";
                    return;
                }
                link.LinkAddress = this.TextBox_Address.Text;
                link.LinkName = this.TextBox_Name.Text;
                // int.Parse throws on an empty or non-numeric priority such as "abc", and the
                // catch below turns that into the generic error message.
                link.Priority = int.Parse(this.TextBox_Priority.Text);
                link.IsActive = this.CheckBoxIsActive.Checked;

                // A positive result means the link was stored. -1 gets the already-registered
                // message, and any other value gets the error message, which is also what any
                // exception shows.
                var result = link.Insert();
                if (result > 0)
                {
                    this.Label_Message.Text = "لينک مورد نظر در نرم افزار ثبت شد.";
                    this.TextBox_Address.Text = string.Empty;
                    TextBox_Name.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    // Rebinding makes the grid show the newly inserted link.
                    this.GridView_Links.DataBind();
                    this.GridView_Links.SelectedIndex = -1;
                }
                else if (result == -1)
                {
                    this.Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }
            }
            catch (Exception)
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // With no row selected there is no id to update, so the click returns without a
            // message.
            if (ltr_Id.Text == "")
                return;
            Links link = new Links();
            if (!Helpers.IsValidUrlAddress(this.TextBox_Address.Text))
            {
                this.Label_Message.Text = "لطفا يک آدرس معتبر براي وب سايت وارد نماييد.";
                return;
            }
            link.LinkAddress = this.TextBox_Address.Text;
            link.LinkName = this.TextBox_Name.Text;
            int priority;
            // Update parses the priority with TryParse, so input like "" or "1.5" ends with the
            // update-failure message instead of throwing.
            if (!int.TryParse(this.TextBox_Priority.Text, out priority))
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                return;
            }
            link.Priority = priority;
            link.IsActive = this.CheckBoxIsActive.Checked;
            link.Id = int.Parse(this.ltr_Id.Text);
            // Update returns a bool, so a failure cannot be told apart from other cases here;
            // false shows the failure message and keeps the form as typed.
            if (link.Update())
            {
                this.Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                this.TextBox_Address.Text = string.Empty;
                this.TextBox_Name.Text = string.Empty;
                this.TextBox_Priority.Text = string.Empty;
                this.CheckBoxIsActive.Checked = false;
                this.ltr_Id.Text = string.Empty;
                this.GridView_Links.SelectedIndex = -1;
                this.GridView_Links.DataBind();
            }
            else
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Links_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // The link is looked up by the row key; a missing link leaves the form unchanged.
                // IsActive fills the checkbox, so Update keeps the stored flag unless the admin
                // changes it.
                int id = System.Convert.ToInt32(e.CommandArgument);
                var link = Links.GetLinkById(id);
                if (link == null)
                    return;
                this.TextBox_Address.Text = link.LinkAddress;
                this.TextBox_Name.Text = link.LinkName;
                this.TextBox_Priority.Text = link.Priority.ToString();
                this.CheckBoxIsActive.Checked = link.IsActive;
                this.ltr_Id.Text = link.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت لينک هاي مفيد");
        }


        #endregion


    }
}
