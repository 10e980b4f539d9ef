/*
 * Runs the admin page for frequently asked questions: adding an entry, editing one picked from the
 * grid, and deleting the rows that are ticked. The id of the record being edited is kept in the
 * ltr_Id literal between postbacks. The grid's Select command fills the form and sets that id, and
 * Update works only while it is set. Each successful write clears the form and the id, then
 * rebinds the grid. The question passes through Helpers.ConvertToHtml on save and
 * Helpers.ConvertToText on load.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.FAQ;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentFAQs : BasePage
    {
        #region رویداد ثبت جدید
        /// <summary>
        /// Insert's result is read three ways: a positive value means saved, -1 means the entry is
        /// already recorded, and any other value or an exception shows the error message.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var faq = new FAQs
                {
                    Question = Helpers.ConvertToHtml(TextBox_Question.Text),
                    Answer = Editor.InnerText
                };

                int result = faq.Insert();

                if (result > 0)
                {
                    Label_Message.Text = "گزینه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Question.Text = string.Empty;
                    Editor.Value = string.Empty;
                    // Clearing the held id ends edit mode, so Update does nothing until another
                    // row is selected.
                    ltr_Id.Text = string.Empty;
                    GridView_FAQs.SelectedIndex = -1;
                    // The grid is deselected and rebound so that it lists the new entry.
                    GridView_FAQs.DataBind();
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
        #endregion

        #region رویداد بروز رساني گزینه انتخاب شده
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            #region Check Id
            // With no selected record there is nothing to update, so it returns without any
            // message.
            if (ltr_Id.Text == "") return;
            #endregion

            var faq = new FAQs
            {
                Question = Helpers.ConvertToHtml(TextBox_Question.Text),
                Answer = Editor.InnerText,
                Id = int.Parse(ltr_Id.Text)
            };

            // On failure the form and the held id are left as they are, so the same edit can be
            // sent again.
            bool result = faq.Update();

            if (result)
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

        #region رویداد گزینه های گرید
        protected void GridView_FAQs_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                #region عملیات ویرایشی
                // The command argument is converted to the FAQ id and passed to GetFAQById.
                int id = System.Convert.ToInt32(e.CommandArgument);
                FAQs faq = FAQs.GetFAQById(id);
                // If no record is found, the form keeps its current contents.
                if (faq == null) return;
                TextBox_Question.Text = Helpers.ConvertToText(faq.Question);
                Editor.Value = faq.Answer;
                ltr_Id.Text = faq.Id.ToString();
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Walks only the grid's rows on the current page. Each data row whose CheckBox_Delete is
        /// ticked is deleted by the id in its own Ltr_Id literal, and header and footer rows are
        /// skipped by the RowType check.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow gridRow in GridView_FAQs.Rows)
            {
                if (gridRow.RowType == DataControlRowType.DataRow)
                {
                    var checkBox = (CheckBox)gridRow.FindControl("CheckBox_Delete");
                    if (checkBox.Checked)
                    {
                        var literal = (Literal)gridRow.FindControl("Ltr_Id");
                        FAQs.Delete(int.Parse(literal.Text));
                    }
                }
            }

            // The form and held id are cleared even when the record being edited was not among
            // those deleted.
            TextBox_Question.Text = string.Empty;
            Editor.Value = string.Empty;
            ltr_Id.Text = string.Empty;

            GridView_FAQs.SelectedIndex = -1;
            GridView_FAQs.DataBind();
        }

        protected void Button_Redirect_Click(object sender, EventArgs e)
        {
            // Sends the admin to the ManagmentNoReplyFAQs page.
            Response.Redirect("~/Admin/ManagmentNoReplyFAQs.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the page's title label on every load.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت سوالات متداول");
        } // End of Page_Load
    }
}
