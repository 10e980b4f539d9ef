/*
 * Admin page that creates, edits and deletes polls through one form and the GridView_Polls list.
 * Selecting a row copies that poll into the form and puts its id in ltr_Id. That literal is the
 * shared state telling Button_Update_Click which poll to save, and both save paths clear it after
 * success. Every change rebinds the grid so the list shows the stored polls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPolls : BasePage
    {
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                Polls p = new Polls();
                p.QuestionText = TextBox_Question.Text;
                p.IsArchived = CheckBoxIsArchive.Checked;
                p.IsCurrent = CheckBoxIsCurrent.Checked;
                // Insert reports its outcome as a number: above zero is success, -1 means the poll
                // already exists, and anything else is a failure, each mapped to a message below.
                int result = p.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Question.Text = String.Empty;
                    CheckBoxIsArchive.Checked = false;
                    // After a save the form returns to a new-poll state, with IsCurrent checked by
                    // default and no row selected, so Update does nothing until a row is picked
                    // again.
                    CheckBoxIsCurrent.Checked = true;
                    ltr_Id.Text = "";
                    GridView_Polls.SelectedIndex = -1;
                    GridView_Polls.DataBind();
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
            // An empty ltr_Id means no row has been selected, so there is no poll to update.
            if (ltr_Id.Text == "") return;
            Polls p = new Polls();
            p.QuestionText = TextBox_Question.Text;
            p.IsArchived = CheckBoxIsArchive.Checked;
            p.IsCurrent = CheckBoxIsCurrent.Checked;
            p.Id = int.Parse(ltr_Id.Text);
            if (p.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                TextBox_Question.Text = String.Empty;
                CheckBoxIsArchive.Checked = false;
                CheckBoxIsCurrent.Checked = true;
                ltr_Id.Text = "";
                GridView_Polls.SelectedIndex = -1;
                GridView_Polls.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Polls_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int id;
            switch (e.CommandName)
            {
                case "Select":
                    // CommandArgument carries the clicked row's poll id; if no poll is found the
                    // form is left unchanged.
                    id = Convert.ToInt32(e.CommandArgument);
                    Polls poll = Polls.GetPollById(id);
                    if (poll == null) return;
                    TextBox_Question.Text = poll.QuestionText;
                    CheckBoxIsArchive.Checked = poll.IsArchived;
                    CheckBoxIsCurrent.Checked = poll.IsCurrent;
                    ltr_Id.Text = poll.Id.ToString();
                    break;
                case "DeleteRow":
                    id = int.Parse(e.CommandArgument.ToString());
                    Polls.Delete(id);
                    // Returning to the first page keeps the grid off a page index that can
                    // disappear once a row is gone.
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
