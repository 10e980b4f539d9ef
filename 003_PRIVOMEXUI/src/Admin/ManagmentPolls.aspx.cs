/*
 * Drives an admin form for poll questions: saving inserts a new poll, and selecting a grid row
 * loads that poll into the form and puts its id in ltr_Id, which the update handler needs. The
 * text box, the two check boxes and ltr_Id carry the form state between postbacks. After a
 * successful save or update they are reset and the grid is rebound. Deleting works straight from a
 * grid row command.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPolls : BasePage
    {
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                // Insert's return value picks the message: a positive id is success, -1 has its
                // own message, and any other value (0 or below -1) shows the same error text as a
                // thrown exception.
                int id = new Polls
                {
                    QuestionText = TextBox_Question.Text,
                    IsArchived = CheckBoxIsArchive.Checked,
                    IsCurrent = CheckBoxIsCurrent.Checked
                }.Insert();

                if (id > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    // Clearing ltr_Id and checking IsCurrent puts the form back in add mode, so a
                    // later update click returns at once until a row is selected again.
                    this.TextBox_Question.Text = string.Empty;
                    this.CheckBoxIsArchive.Checked = false;
                    this.CheckBoxIsCurrent.Checked = true;
                    this.ltr_Id.Text = string.Empty;
                    this.GridView_Polls.SelectedIndex = -1;
                    this.GridView_Polls.DataBind();
                }
                else
                {
                    if (id == -1)
                    {
                        Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                    }
                    else
                    {
                        Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                    }
                }
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // ltr_Id is filled only by the Select row command, so an empty value means no poll is
            // loaded and there is nothing to update.
            if (this.ltr_Id.Text == "")
                return;
            Polls p = new Polls();
            p.QuestionText = this.TextBox_Question.Text;
            p.IsArchived = this.CheckBoxIsArchive.Checked;
            p.IsCurrent = this.CheckBoxIsCurrent.Checked;
            p.Id = int.Parse(this.ltr_Id.Text);

            if (p.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                this.TextBox_Question.Text = string.Empty;
                this.CheckBoxIsArchive.Checked = false;
                this.CheckBoxIsCurrent.Checked = true;
                this.ltr_Id.Text = string.Empty;
                this.GridView_Polls.SelectedIndex = -1;
                this.GridView_Polls.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Polls_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Select":
                    int id = Convert.ToInt32(e.CommandArgument);
                    Polls p = Polls.GetPollById(id);

                    if (p == null)
                        return;
                    this.TextBox_Question.Text = p.QuestionText;
                    this.CheckBoxIsArchive.Checked = p.IsArchived;
                    this.CheckBoxIsCurrent.Checked = p.IsCurrent;
                    this.ltr_Id.Text = p.Id.ToString();
                    break;

                case "DeleteRow":
                    // id was declared in the Select case, but the whole switch shares one scope,
                    // so this case assigns it without declaring it again.
                    id = int.Parse(e.CommandArgument.ToString());
                    Polls.Delete(id);
                    // The grid goes back to the first page so it does not stay on a page index
                    // that the removed row may have emptied.
                    GridView_Polls.PageIndex = 0;
                    GridView_Polls.DataBind();
                    break;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت نظرسنجي");
        }
    }
}
