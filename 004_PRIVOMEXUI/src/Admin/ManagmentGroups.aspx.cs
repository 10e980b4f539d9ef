/*
 * Handles an admin page for specialist group records, listed in a grid and edited through one
 * title box. A grid Select loads the chosen group's title and id into the form; the id in ltr_Id
 * is what Update later uses, and Save ignores it and inserts a new group. Delete removes all
 * ticked rows, and each successful change clears the form and selection and rebinds the grid.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentGroups : BasePage
    {
        protected GridView GridView_Groups;
        protected ObjectDataSource ObjectDataSource_Groups;
        protected TextBox TextBox_Title;
        protected Label Label_Message;
        /// <summary>
        /// Carries the selected group id between the Select postback and a later Update; empty
        /// means no selection.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            // Only data rows on the grid's current page are checked; other row types lack the
            // checkbox and id.
            foreach (GridViewRow row in GridView_Groups.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var deleteBox = (CheckBox) row.FindControl("CheckBoxDelete");
                    if (deleteBox.Checked)
                    {
                        var id = (Literal) row.FindControl("ltrId");

                        Groups.Delete(int.Parse(id.Text));
                    }
                }
            }

            TextBox_Title.Text = string.Empty;
            ltr_Id.Text = string.Empty;
            // Selection is cleared before rebinding so no stale row stays highlighted.
            GridView_Groups.SelectedIndex = -1;
            GridView_Groups.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var group = new Groups {Title = TextBox_Title.Text};
                var result = group.Insert();

                // Success is any positive result; -1 is reported apart, and all other outcomes and
                // exceptions give one shared failure message.
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Groups.SelectedIndex = -1;
                    GridView_Groups.DataBind();
                }
                else if (result == -1)
                    Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // No selected group means no update and no message.
            if (ltr_Id.Text == "") return;

            var group = new Groups {Title = TextBox_Title.Text, Id = int.Parse(ltr_Id.Text)};
            var result = group.Update();
            if (result)
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                TextBox_Title.Text = string.Empty;
                ltr_Id.Text = string.Empty;
                GridView_Groups.SelectedIndex = -1;
                GridView_Groups.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Groups_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // Reads the group id from the command argument, so the Select button must carry
                // the id.
                int groupID = Convert.ToInt32(e.CommandArgument);

                Groups grp = Groups.GetGroupById(groupID);
                // An unknown id leaves the form untouched.
                if (grp == null) return;

                TextBox_Title.Text = grp.Title;
                ltr_Id.Text = grp.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گروه هاي تخصصي");
        }
    }
}
