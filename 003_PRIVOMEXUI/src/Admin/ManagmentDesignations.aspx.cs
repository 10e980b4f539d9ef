/*
 * Admin page for board designations. A grid bound through ObjectDataSource_Designations lists
 * them, and the buttons insert, update or delete rows through the Designations business class.
 * Selecting a grid row copies its title into TextBox_Title and its id into ltr_Id. That literal is
 * the only state tying a selection to the next Update, and an empty ltr_Id means nothing is
 * selected. Each successful change clears the form, drops the grid selection and rebinds, so the
 * grid shows the stored data.
 */
using System;
using System.Web.UI;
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
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        /// <summary>
        /// Deletes each data row whose CheckBoxDelete is ticked, using the id held in that row's
        /// ltrId literal. It then resets the form and rebinds, even when nothing was ticked.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Designations.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var chk = (CheckBox)row.FindControl("CheckBoxDelete");
                    if (chk.Checked)
                    {
                        var ltrId = (Literal)row.FindControl("ltrId");
                        Designations.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            TextBox_Title.Text = string.Empty;
            ltr_Id.Text = string.Empty;
            GridView_Designations.SelectedIndex = -1;
            GridView_Designations.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var designation = new Designations { Title = TextBox_Title.Text };
                // Insert reports its outcome as a number. Above zero is success, and -1 gets its
                // own message. Any other value, or an exception, shows the error message and
                // leaves the typed title in place.
                var result = designation.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Designations.SelectedIndex = -1;
                    GridView_Designations.DataBind();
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
            // An empty ltr_Id means no row was selected, so there is nothing to update.
            if (ltr_Id.Text == "") return;
            // The id comes from the selection stored by GridView_Designations_RowCommand, not from
            // anything the user types.
            var designation = new Designations { Title = TextBox_Title.Text, Id = int.Parse(ltr_Id.Text) };
            var result = designation.Update();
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
                // The Select command's argument carries the designation id. If no record matches,
                // the form is left as it was.
                var desId = Convert.ToInt32(e.CommandArgument);
                var des = Designations.GetDesignationById(desId);
                if (des == null) return;
                TextBox_Title.Text = des.Title;
                ltr_Id.Text = des.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", "مديريت سمت هاي هيئت مديره");
        }
    }
}
