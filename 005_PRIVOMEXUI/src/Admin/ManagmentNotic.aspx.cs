/*
 * Admin page for notices, where a grid lists them and one form serves for both adding and editing.
 * Choosing a grid row loads that notice's title, HTML body and archive flag into the form and
 * stores its id in ltr_Id. Update acts only while ltr_Id holds an id, whereas Save always inserts
 * a new notice. Delete removes every ticked row. After each successful change the form is cleared
 * and the grid's selection is reset and rebound, so the list follows the stored data.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentNotic : BasePage
    {

        #region Page_Events

        /// <summary>
        /// Walks the grid rows and skips any that are not data rows. For each row whose
        /// CheckBox_Delete box is ticked, it deletes the notice whose id is in the row's Ltr_Id
        /// literal.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Notics.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox status = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (status.Checked)
                    {
                        Literal ltrId = (Literal)row.FindControl("Ltr_Id");
                        Notics.Delete(int.Parse(ltrId.Text));
                    }
                }
            }

            // Clearing the form, and ltr_Id with it, after a delete means a later Update click
            // cannot act on an id that was selected before the delete.
            TextBox_Title.Text = string.Empty;
            Editor.InnerHtml = string.Empty;
            ltr_Id.Text = string.Empty;
            CheckBoxArchived.Checked = false;
            GridView_Notics.SelectedIndex = -1;
            GridView_Notics.DataBind();
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                Notics notics = new Notics();
                notics.Title = TextBox_Title.Text;
                notics.Body = Editor.InnerHtml;

                // A positive result means the notice was stored and -1 means it already exists.
                // Any other value, or an exception, shows the failure message, and the form keeps
                // its input.
                int r = notics.Insert();
                if (r > 0)
                {
                    Label_Message.Text = "اطلاعيه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    Editor.InnerHtml = string.Empty;
                    ltr_Id.Text = string.Empty;
                    GridView_Notics.SelectedIndex = -1;
                    GridView_Notics.DataBind();
                }
                else if (r == -1)
                    Label_Message.Text = "اطلاعيه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // An empty ltr_Id means no notice was chosen from the grid, so the click does nothing
            // and shows no message.
            if (ltr_Id.Text != "")
            {
                Notics notics = new Notics();
                notics.NoticId = int.Parse(ltr_Id.Text);
                notics.Title = TextBox_Title.Text;
                notics.Body = Editor.InnerHtml;
                notics.IsArchived = CheckBoxArchived.Checked;
                if (notics.Update())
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
                // The command argument carries the notice id. If the lookup returns null, the form
                // keeps whatever it held.
                int noticId = Convert.ToInt32(e.CommandArgument);
                Notics notics = Notics.GetNoticById(noticId);

                if (notics != null)
                {
                    TextBox_Title.Text = notics.Title;
                    Editor.InnerHtml = notics.Body;
                    ltr_Id.Text = notics.NoticId.ToString();

                    CheckBoxArchived.Checked = notics.IsArchived;
                }
            }
        } 
        
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت اعلانات");
        }

        #endregion
    }
}
