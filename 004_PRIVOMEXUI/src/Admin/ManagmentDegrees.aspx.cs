/*
 * Backs an admin page that lists degree records in a grid and edits them through one title box.
 * Picking a grid row loads its title and id into the form, and ltr_Id then decides whether Update
 * has a target. Save always inserts a new record from the title alone. Delete removes every ticked
 * row, and each successful action clears the form, drops the grid selection and rebinds the grid
 * so it reads the data again.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentDegrees : BasePage
    {
        protected GridView GridView_Degrees;
        protected ObjectDataSource ObjectDataSource_Degrees;
        protected TextBox TextBox_Title;
        protected Label Label_Message;
        /// <summary>
        /// Holds the id of the row picked in the grid; while it is empty, Update does nothing.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            // Only rows of the grid's current page are visited. Header and footer rows are skipped
            // because they lack the checkbox and id controls.
            foreach (GridViewRow row in GridView_Degrees.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var deleteBox = (CheckBox) row.FindControl("CheckBoxDelete");
                    if (deleteBox.Checked)
                    {
                        var id = (Literal) row.FindControl("ltrId");

                        // The id is parsed from the row literal's text, so the template must
                        // render a plain integer there.
                        Degrees.Delete(int.Parse(id.Text));
                    }
                }
            }

            TextBox_Title.Text = string.Empty;
            ltr_Id.Text = string.Empty;
            GridView_Degrees.SelectedIndex = -1;
            GridView_Degrees.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var degree = new Degrees {Title = TextBox_Title.Text};
                int result = degree.Insert();

                // A positive result counts as success and -1 gets its own message; any other value
                // and any exception show the same failure text.
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Degrees.SelectedIndex = -1;
                    GridView_Degrees.DataBind();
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
            // With no selected id there is no record to update, so the click is ignored without a
            // message.
            if (ltr_Id.Text == "") return;

            var degree = new Degrees {Title = TextBox_Title.Text, Id = int.Parse(ltr_Id.Text)};
            bool result = degree.Update();
            if (result)
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                TextBox_Title.Text = string.Empty;
                ltr_Id.Text = string.Empty;
                GridView_Degrees.SelectedIndex = -1;
                GridView_Degrees.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Degrees_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // CommandArgument is read as the record id rather than a row index, so the grid
                // markup must supply the id.
                int degID = Convert.ToInt32(e.CommandArgument);

                Degrees deg = Degrees.GetDegreeById(degID);
                // An id that no longer resolves leaves the form as it was.
                if (deg == null) return;

                TextBox_Title.Text = deg.Title;
                ltr_Id.Text = deg.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت مقاطع تحصيلي");
        }
    }
}
