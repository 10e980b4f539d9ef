/*
 * Drives an admin page for board designation records: a grid lists them and a single title box
 * adds or edits one. Selecting a row copies its title and id into the form; ltr_Id keeps that id
 * so a later Update click knows which record to change, while Save inserts a fresh record.
 * Deleting takes every ticked row in the grid, and each successful action empties the form, clears
 * the grid selection and rebinds the grid.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentDesignations : BasePage
    {
        protected GridView GridView_Designations;
        protected ObjectDataSource ObjectDataSource_Designations;
        protected TextBox TextBox_Title;
        protected Label Label_Message;
        /// <summary>
        /// Id of the selected designation as text; empty means no row is selected and Update
        /// returns early.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            // Walks the rows the grid currently shows; only data rows carry the CheckBoxDelete and
            // ltrId controls.
            foreach (GridViewRow row in GridView_Designations.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var deleteBox = (CheckBox) row.FindControl("CheckBoxDelete");
                    if (deleteBox.Checked)
                    {
                        var id = (Literal) row.FindControl("ltrId");

                        Designations.Delete(int.Parse(id.Text));
                    }
                }
            }

            // The form and the selection are reset even when no box was ticked.
            TextBox_Title.Text = string.Empty;
            ltr_Id.Text = string.Empty;
            GridView_Designations.SelectedIndex = -1;
            GridView_Designations.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var designation = new Designations {Title = TextBox_Title.Text};
                int result = designation.Insert();

                // Positive means inserted and -1 has its own message; other values share the
                // failure text with the catch below.
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Designations.SelectedIndex = -1;
                    GridView_Designations.DataBind();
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
            // Guards against an update with no selected record; nothing is shown to the user.
            if (ltr_Id.Text == "") return;

            var designation = new Designations {Title = TextBox_Title.Text, Id = int.Parse(ltr_Id.Text)};
            bool result = designation.Update();
            if (result)
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                TextBox_Title.Text = string.Empty;
                ltr_Id.Text = string.Empty;
                GridView_Designations.SelectedIndex = -1;
                GridView_Designations.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Designations_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // The command argument must hold the designation id, which is looked up afresh
                // rather than taken from the row.
                int designationId = Convert.ToInt32(e.CommandArgument);

                Designations designation = Designations.GetDesignationById(designationId);
                // A missing record leaves the form unchanged.
                if (designation == null) return;

                TextBox_Title.Text = designation.Title;
                ltr_Id.Text = designation.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the heading is set each time.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت سمت هاي هيئت مديره");
        }
    }
}
