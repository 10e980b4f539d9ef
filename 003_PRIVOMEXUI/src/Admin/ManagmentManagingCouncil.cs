/*
 * Code-behind for an admin form that adds, edits and deletes managing-council records, each
 * holding a start year, an end year, a description and a current flag. The grid's Select command
 * copies one record into the form and puts its id in ltr_Id. Update then writes the form back
 * under that id, while Save inserts a new record without reading ltr_Id. ltr_Id is the only state
 * the grid and the buttons share. A successful save or update, and every delete, clears the form
 * and rebinds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentManagingCouncil : BasePage
    {
        protected GridView GridView_ManagingCouncil;
        protected ObjectDataSource ObjectDataSource_ManagingCouncil;
        protected TextBox TextBox_Start;
        protected TextBox TextBox_End;
        protected HtmlTextArea Editor;
        protected CheckBox CheckBoxIsCurrent;
        protected Label Label_Message;
        /// <summary>
        /// Holds the id of the record picked in the grid, as text. Empty means no record is being
        /// edited, and Update then does nothing.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;

        protected void Button_Save1_Click(object sender, EventArgs e)
        {

            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text and on values beyond int
                // range. Those exceptions land in the catch below, which shows the same message as
                // a failed insert.
                ManagingCouncil managingCouncil = new ManagingCouncil
                {
                    StartYear = Convert.ToInt32(TextBox_Start.Text),
                    EndYear = Convert.ToInt32(TextBox_End.Text),
                    Description = Editor.Value,
                    IsCurrent = CheckBoxIsCurrent.Checked
                };
                // Insert's return value chooses the message: above zero is success, -1 gets the
                // already-registered message, and any other value gets the failure message.
                int result = managingCouncil.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Start.Text = string.Empty;
                    TextBox_End.Text = string.Empty;
                    Editor.Value = string.Empty;
                    CheckBoxIsCurrent.Checked = false;
                    ltr_Id.Text = string.Empty;
                    // Dropping the selection and calling DataBind makes the grid query its data
                    // source again, so the new row appears and no stale row stays highlighted.
                    GridView_ManagingCouncil.SelectedIndex = -1;
                    GridView_ManagingCouncil.DataBind();
                }
                else if (result == -1)
                {
                    Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {


            // Without a selected record there is no id to update, so the click ends here without a
            // message.
            if (ltr_Id.Text == "") return;

            int startYear, endYear;
            // TryParse makes bad year text show the failure message instead of throwing. The ||
            // short-circuits, so the end year is parsed only after the start year parsed.
            if (!int.TryParse(TextBox_Start.Text, out startYear) || !int.TryParse(TextBox_End.Text, out endYear))
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                return;
            }
            ManagingCouncil managingCouncil = new ManagingCouncil();
            managingCouncil.StartYear = startYear;
            managingCouncil.EndYear = endYear;
            managingCouncil.Description = Editor.Value;
            managingCouncil.IsCurrent = CheckBoxIsCurrent.Checked;
            // ltr_Id is written only from a loaded record's Id or emptied in this class, and the
            // empty case has already returned above.
            managingCouncil.Id = int.Parse(ltr_Id.Text);

            if (managingCouncil.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                TextBox_Start.Text = string.Empty;
                TextBox_End.Text = string.Empty;
                Editor.Value = string.Empty;
                CheckBoxIsCurrent.Checked = false;
                ltr_Id.Text = string.Empty;
                GridView_ManagingCouncil.SelectedIndex = -1;
                GridView_ManagingCouncil.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        /// <summary>
        /// CommandArgument carries the record id for both commands. Select loads that record into
        /// the form, and DeleteRow removes it and resets the form and grid. Any other command name
        /// matches no case and does nothing.
        /// </summary>
        protected void GridView_ManagingCouncil_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Select":
                    var id = Convert.ToInt32(e.CommandArgument);
                    var managingCouncil = ManagingCouncil.GetManagingCouncilById(id);
                    // If the id no longer matches a record, the form keeps its previous values and
                    // ltr_Id is left unchanged.
                    if (managingCouncil == null) return;
                    TextBox_Start.Text = managingCouncil.StartYear.ToString();
                    TextBox_End.Text = managingCouncil.EndYear.ToString();
                    Editor.Value = managingCouncil.Description;
                    CheckBoxIsCurrent.Checked = managingCouncil.IsCurrent;
                    ltr_Id.Text = managingCouncil.Id.ToString();

                    break;
                case "DeleteRow":
                    // The form is cleared and the grid returns to its first page whatever Delete
                    // does. This also drops any record the form was editing.
                    int rowid = int.Parse(e.CommandArgument.ToString());
                    ManagingCouncil.Delete(rowid);
                    TextBox_Start.Text = string.Empty;
                    TextBox_End.Text = string.Empty;
                    Editor.Value = string.Empty;
                    CheckBoxIsCurrent.Checked = false;
                    ltr_Id.Text = string.Empty;
                    GridView_ManagingCouncil.PageIndex = 0;
                    GridView_ManagingCouncil.DataBind();
                    break;

            }
        }


        /// <summary>
        /// Runs on every request, postbacks included, and only sets the title by naming the label
        /// that the helper fills.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت هيئت مديره ها");
        }
    }
}
