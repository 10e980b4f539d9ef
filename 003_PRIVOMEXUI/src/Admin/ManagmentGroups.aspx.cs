/*
 * Admin page for the groups list. Selecting a grid row copies its title and id into the form, and
 * ltr_Id is the only thing tying the form to a stored group between postbacks. Save inserts a new
 * group from the title, Update rewrites the group whose id ltr_Id holds, and Delete removes each
 * checked row. After a successful change the form is cleared, the grid selection is reset and the
 * grid is rebound so it shows the stored rows.
 */
using System;

using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentGroups : BasePage
    {

        #region Events

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Groups.Rows)
            {
                // Header and footer rows carry no delete checkbox, so only data rows are
                // inspected.
                if (row.RowType != DataControlRowType.DataRow)
                    continue;

                CheckBox checkboxDelete = (CheckBox)row.FindControl("CheckBoxDelete");
                if (!checkboxDelete.Checked)
                    continue;
                Literal id = (Literal)row.FindControl("ltrId");
                // int.Parse throws on an empty or non-numeric id, which ends the loop and leaves
                // later checked rows undeleted.
                Groups.Delete(int.Parse(id.Text));
            }
            // Clearing the form and ltr_Id means a later Update cannot send the id of a group that
            // was just deleted.
            this.TextBox_Title.Text = string.Empty;
            this.ltr_Id.Text = string.Empty;
            this.GridView_Groups.SelectedIndex = -1;
            this.GridView_Groups.DataBind();

        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                Groups group = new Groups();
                group.Title = this.TextBox_Title.Text;
                var result = group.Insert();
                // A positive result means the group was stored. -1 gets the already-registered
                // message, and any other value gets the error message, which is also what an
                // exception shows.
                if (result > 0)
                {
                    this.Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    this.TextBox_Title.Text = string.Empty;
                    this.ltr_Id.Text = string.Empty;
                    this.GridView_Groups.SelectedIndex = -1;
                    this.GridView_Groups.DataBind();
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
            Groups group = new Groups();
            group.Title = this.TextBox_Title.Text;
            group.Id = int.Parse(this.ltr_Id.Text);
            if (group.Update())
            {
                this.Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                this.TextBox_Title.Text = string.Empty;
                this.ltr_Id.Text = string.Empty;
                this.GridView_Groups.SelectedIndex = -1;
                this.GridView_Groups.DataBind();
            }
            else
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Groups_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // CommandArgument carries the row key set in markup. If that group no longer
                // exists, the form is left as it was.
                int id = System.Convert.ToInt32(e.CommandArgument);
                var group = Groups.GetGroupById(id);
                if (group == null)
                    return;
                this.TextBox_Title.Text = group.Title;
                this.ltr_Id.Text = group.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گروه هاي تخصصي");
        }


        #endregion


    }
}
