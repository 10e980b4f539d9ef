/*
 * Runs the admin page for managing-council records, each holding a start year, an end year, a
 * description and a current flag. The record being edited is tracked by the id kept in ltr_Id. The
 * grid's Select command loads a record into the form, and its DeleteRow command deletes one at
 * once. Save, update and delete each clear the form and the id, then rebind the grid.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentManagingCouncil : BasePage
    {
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on empty or non-numeric year text. The catch below turns
                // that into the generic failure message.
                var managingCouncil = new ManagingCouncil
                {
                    StartYear = Convert.ToInt32(TextBox_Start.Text),
                    EndYear = Convert.ToInt32(TextBox_End.Text),
                    Description = Editor.Value,
                    IsCurrent = CheckBoxIsCurrent.Checked
                };

                int result = managingCouncil.Insert();

                // A positive result means saved, -1 means already recorded, and any other value
                // means failure.
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Start.Text = string.Empty;
                    TextBox_End.Text = string.Empty;
                    Editor.Value = string.Empty;
                    CheckBoxIsCurrent.Checked = false;
                    // Clearing the held id leaves edit mode, so Update is ignored until another
                    // row is selected.
                    ltr_Id.Text = string.Empty;
                    GridView_ManagingCouncil.SelectedIndex = -1;
                    GridView_ManagingCouncil.DataBind();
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
            #region Check Id
            // Update needs a record chosen through the grid's Select command, otherwise it returns
            // silently.
            if (ltr_Id.Text == "") return;
            #endregion

            int startYear, endYear;
            // Unlike Save, the years are checked with TryParse. Text such as "abc" in either box
            // shows the failure message and returns, keeping the form as it was.
            if (!int.TryParse(TextBox_Start.Text, out startYear) || !int.TryParse(TextBox_End.Text, out endYear))
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                return;
            }

            var managingCouncil = new ManagingCouncil
            {
                StartYear = startYear,
                EndYear = endYear,
                Description = Editor.Value,
                IsCurrent = CheckBoxIsCurrent.Checked,
                Id = int.Parse(ltr_Id.Text)
            };

            bool result = managingCouncil.Update();

            // On failure the form stays filled so the edit can be retried.
            if (result)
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

        protected void GridView_ManagingCouncil_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Both switch cases share one scope, so id and the record are declared once for both.
            int id;
            ManagingCouncil managingCouncil;

            // Any command other than Select or DeleteRow falls through and does nothing.
            switch (e.CommandName)
            {
                case "Select":
                    id = Convert.ToInt32(e.CommandArgument);
                    managingCouncil = ManagingCouncil.GetManagingCouncilById(id);
                    // If no record exists for the id, the form is left untouched.
                    if (managingCouncil == null) return;

                    #region عملیات ویرایشی
                    TextBox_Start.Text = managingCouncil.StartYear.ToString();
                    TextBox_End.Text = managingCouncil.EndYear.ToString();
                    Editor.Value = managingCouncil.Description;
                    CheckBoxIsCurrent.Checked = managingCouncil.IsCurrent;
                    ltr_Id.Text = managingCouncil.Id.ToString();
                    #endregion

                    break;

                case "DeleteRow":

                    #region عملیات حذف ردیف
                    // The record is deleted as soon as its row's command fires. The form is
                    // cleared even if it held a different record.
                    id = int.Parse(e.CommandArgument.ToString());
                    ManagingCouncil.Delete(id);
                    TextBox_Start.Text = string.Empty;
                    TextBox_End.Text = string.Empty;
                    Editor.Value = string.Empty;
                    CheckBoxIsCurrent.Checked = false;
                    ltr_Id.Text = string.Empty;
                    // PageIndex goes back to 0 before rebinding, so the list shows from its first
                    // page after a delete.
                    GridView_ManagingCouncil.PageIndex = 0;
                    GridView_ManagingCouncil.DataBind();
                    #endregion

                    break;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the page's title label on every load.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت هيئت مديره ها");
        } // End of Page_Load
    }
}
