/*
 * An admin page for stored FAQ entries. The grid lists them; selecting a row loads its question
 * and answer into the form and its id into ltr_Id, and Update writes the edited pair back under
 * that id. Delete removes every checked row. The page has no way to add an entry.
 */
using System;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using PRIVOMEX.BLL.FAQ;

namespace PRIVOMEX.UI.Admin
{
   public class ManagmentNoReplyFAQs : BasePage
   {
      protected GridView GridView_FAQs;
      protected ObjectDataSource ObjectDataSource_FAQs;
      protected TextBox TextBox_Question;
      protected HtmlTextArea Editor;
      protected Label Label_Message;
      protected Literal ltr_Id;
      protected Button Button_Update;
      protected Button Button_Delete;

      #region "Button"

      /// <summary>
      /// Each checked data row is deleted by the id in its Ltr_Id literal. The form is then cleared
      /// and the grid rebound with no selection.
      /// </summary>
      protected void Button_Delete_Click(object sender, EventArgs e)
      {
         CheckBox chkselect;
         Literal litid;

         foreach (GridViewRow row in GridView_FAQs.Rows)
         {
            if (row.RowType == DataControlRowType.DataRow)
            {
               chkselect = (CheckBox)row.FindControl("CheckBox_Delete");
               if (chkselect.Checked == true)
               {
                  litid = (Literal)row.FindControl("Ltr_Id");
                  FAQs.Delete((int.Parse(litid.Text)));
               }
            }
         }
         TextBox_Question.Text = string.Empty;
         Editor.Value = string.Empty;
         ltr_Id.Text = string.Empty;

         GridView_FAQs.SelectedIndex = -1;
         GridView_FAQs.DataBind();
      }


      protected void Button_Update_Click(object sender, EventArgs e)
      {
         // Without a selected row the method returns silently.
         if (ltr_Id.Text == "")
            return;

         FAQs item = new FAQs();

         // The question is stored through ConvertToHtml, as a visitor's question is, and converted
         // back with ConvertToText when it is loaded into the form.
         item.Question = Helpers.ConvertToHtml(TextBox_Question.Text);
         // The answer is read from the editor's inner text, and the id from ltr_Id.
         item.Answer = Editor.InnerText;

         item.Id = int.Parse(ltr_Id.Text);

         // Only a successful update clears the form and rebinds. A failure keeps the user's edits
         // on screen next to the error message.
         if (item.Update())
         {
            Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

            TextBox_Question.Text = string.Empty;
            Editor.Value = string.Empty;
            ltr_Id.Text = string.Empty;

            GridView_FAQs.SelectedIndex = -1;
            GridView_FAQs.DataBind();
         }
         else
         {

            Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
         }
      }

      #endregion

      #region "GridView"

      protected void GridView_FAQs_RowCommand(object sender, GridViewCommandEventArgs e)
      {
         if (e.CommandName == "Select")
         {
            // The command argument is the FAQ id. When the FAQ is not found, the form is left
            // unchanged.
            int rowId = System.Convert.ToInt32(e.CommandArgument);
            FAQs item = FAQs.GetFAQById(rowId);
            if (item == null)
            {
               return;
            }

            TextBox_Question.Text = Helpers.ConvertToText(item.Question);
            Editor.Value = item.Answer;
            ltr_Id.Text = item.Id.ToString();
         }
      }

      #endregion

      #region "Page"

      protected void Page_Load(object sender, EventArgs e)
      {
         Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت سوالات بی پاسخ");
      }

      #endregion
   }
}
