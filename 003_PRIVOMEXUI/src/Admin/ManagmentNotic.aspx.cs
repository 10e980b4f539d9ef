/*
 * Admin page for adding, editing, archiving and deleting notices listed in GridView_Notics. The
 * Select command on a grid row loads that notice into TextBox_Title, the Editor text area,
 * CheckBoxArchived and ltr_Id. Button_Update then writes those fields back under the id in ltr_Id,
 * while Button_Save1 inserts a new notice from the title and body alone. The ltr_Id text is the
 * shared state that marks which notice is being edited, so each successful action empties it along
 * with the form, clears the grid selection and rebinds the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;
using System.Web.UI.HtmlControls;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentNotic : BasePage
    {

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            // Each data row whose CheckBox_Delete is ticked is deleted by the id held in its
            // Ltr_Id literal, and the RowType check skips header and footer rows.
            foreach (GridViewRow row in GridView_Notics.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox chkDelete = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (chkDelete.Checked)
                    {
                        Literal ltrid = (Literal)row.FindControl("Ltr_Id");
                        Notics.Delete(int.Parse(ltrid.Text));
                    }
                }

            }
            // The form and selection are reset because the loaded notice may be one of those just
            // deleted, and rebinding drops the deleted rows from the grid.
            TextBox_Title.Text = string.Empty;
            Editor.InnerHtml = string.Empty;
            ltr_Id.Text = string.Empty;
            CheckBoxArchived.Checked = false;
            GridView_Notics.SelectedIndex = -1;
            GridView_Notics.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var newnotic = new Notics
                {
                    Title = TextBox_Title.Text,
                    Body = Editor.InnerHtml,
                };
                // The result of Insert picks the message: above zero means stored, -1 means an
                // existing notice, and any other value, such as 0, reports a failure, as does a
                // thrown exception.
                int insert = newnotic.Insert();             
                if (insert > 0)
                {
                    Label_Message.Text = "اطلاعيه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    Editor.InnerHtml = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Notics.SelectedIndex = -1;
                    GridView_Notics.DataBind();
                }
                else if (insert == -1)
                {
                    Label_Message.Text = "اطلاعيه مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }
            }
            catch (Exception)
            {

                Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // An empty ltr_Id means no notice has been selected, so the click changes nothing and
            // shows no message.
            if (ltr_Id.Text != "")
            {
                var notic = new Notics
                {
                    NoticId = int.Parse(ltr_Id.Text),
                    Title = TextBox_Title.Text,
                    Body = Editor.InnerHtml,
                    IsArchived = CheckBoxArchived.Checked
                };
                bool update = notic.Update();
                if (update == true)
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                    Editor.InnerHtml = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Notics.SelectedIndex = -1;
                    GridView_Notics.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }

        }

        protected void GridView_Notics_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // The Select command carries the notice id as its argument, and an id with no
                // matching notice leaves the form untouched.
                var id = Convert.ToInt32(e.CommandArgument);
                var notic = Notics.GetNoticById(id);
                if (notic == null) return;
                TextBox_Title.Text = notic.Title;
                Editor.InnerHtml = notic.Body;
                ltr_Id.Text = notic.NoticId.ToString();
                CheckBoxArchived.Checked = notic.IsArchived;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت اعلانات");
        }
    }
}
