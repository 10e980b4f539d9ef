/*
 * An admin page for the options of one poll, chosen by the PollId query-string value. Page_Load
 * shows that poll's question, Save adds an option under it, and Update rewrites the selected
 * option, whose id is held in ltr_Id. Rows are removed one at a time by the DeleteRow grid
 * command. Without PollId, Save and Update return without doing anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI.Admin
{
   public class ManagmentPollOptions : BasePage
   {
      protected GridView grv_Options;
      protected ObjectDataSource ods_Option;
      protected Literal ltr_Question;
      protected TextBox TextBox_Option;
      protected Label Label_Message;
      protected Literal ltr_Id;
      protected Button Button_Save1;
      protected Button Button_Update;

      #region "Button"

      protected void Button_Save1_Click(object sender, EventArgs e)
      {
         try
         {
            // A missing PollId ends the save silently. A value that does not convert to an integer
            // throws and is reported through the catch block as the generic error.
            if (string.IsNullOrEmpty(Request.QueryString["PollId"]))
                return;
            int pollId = System.Convert.ToInt32(Request.QueryString["PollId"]);

            Options item = new Options();
            item.OptionText = TextBox_Option.Text;
            item.PollId = pollId;

            // A positive result means the option was added, and -1 is treated as a duplicate. Any
            // other result shows the generic error.
            int result = item.Insert();

            if (result > 0)
            {
               Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";

               TextBox_Option.Text = string.Empty;
               ltr_Id.Text = string.Empty;

               grv_Options.SelectedIndex = -1;
               grv_Options.DataBind();

            }
            else
               if (result == -1)
               {
                  //Exceptions.RecordAlreadyExistsException
                  Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";

               }
               else
               {
                  //unknown exception
                  Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
               }
         }
         catch (Exception)
         {
            //unknown exception
            Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
         }
      }


      protected void Button_Update_Click(object sender, EventArgs e)
      {
         // Both the selected option id and PollId are required, and either one missing returns
         // without a message.
         if (ltr_Id.Text == "")
            return;

         if (string.IsNullOrEmpty(Request.QueryString["PollId"]))
            return;
         int pollId = System.Convert.ToInt32(Request.QueryString["PollId"]);


         Options item = new Options();
         item.OptionText = TextBox_Option.Text;
         // The option is rewritten with the poll id from the current query string, not one read
         // from the stored option.
         item.PollId = pollId;
         item.Id = System.Convert.ToInt32(ltr_Id.Text);

         if (item.Update())
         {
            Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

            TextBox_Option.Text = string.Empty;
            ltr_Id.Text = string.Empty;

            grv_Options.SelectedIndex = -1;
            grv_Options.DataBind();
         }
         else
         {

            Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
         }
      }

      #endregion

      #region "GridView"

      protected void grv_Options_RowCommand(object sender, GridViewCommandEventArgs e)
      {

         switch (e.CommandName)
         {
            case "Select":

               int id = System.Convert.ToInt32(e.CommandArgument);
               Options item = Options.GetOptionById(id);
               if (item == null)
               {
                  return;
               }

               TextBox_Option.Text = item.OptionText;
               ltr_Id.Text = item.Id.ToString();

               break;

            // Deletes the clicked row's option at once by its id, with no checkbox step. The form
            // is cleared even if a different option was being edited.
            case "DeleteRow":

               int rowId = System.Convert.ToInt32(e.CommandArgument);
               Options.Delete(rowId);

               TextBox_Option.Text = string.Empty;
               ltr_Id.Text = string.Empty;

               // Returning to the first page before rebinding avoids leaving the grid on a page
               // index that the shorter list may no longer have.
               grv_Options.PageIndex = 0;
               grv_Options.DataBind();
               break;

            default:
               break;
         }

      }

      #endregion

      #region "Page"

      protected void Page_Load(object sender, EventArgs e)
      {
         // The title is set on every request, before the PollId check, so it appears even without
         // a poll.
         Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گزينه هاي نظرسنجي");

         if (string.IsNullOrEmpty(Request.QueryString["PollId"]))
            return;
         int pollId = System.Convert.ToInt32(Request.QueryString["PollId"]);

         // When no poll has that id, the question literal is left as it is.
         Polls poll = Polls.GetPollById(pollId);
         if (poll != null)
            ltr_Question.Text = poll.QuestionText;
      }

      #endregion
      
   }
}
