/*
 * Admin page for short sayings, laid out like the notices page: a grid with a check box on each
 * row, and a form with the text and an active flag for adding and editing. Selecting a row loads
 * it into the form and puts its id in ltr_Id, which Update needs. Button_Actions runs the action
 * chosen in DropDownListActions, either through a call that takes no id or on the ticked rows.
 * Button_Delete deletes the ticked rows. Every action ends by clearing the form, checking the
 * active box again and rebinding the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;
using PRIVOMEX.BLL.Pronunciations;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPronunciations : BasePage
    {

        #region Page_Events

        /// <summary>
        /// Values "0" and "1" call the overload that takes only a flag and no id. Values "2" and
        /// "3" disable or enable each ticked row by id, and "4" deletes the ticked rows. Any other
        /// value matches no case but still resets the form and rebinds the grid.
        /// </summary>
        protected void Button_Actions_Click(object sender, EventArgs e)
        {
            switch (DropDownListActions.SelectedValue)
            {
                case "0":
                    Pronunciations.EnableOrDisabledPronunciation(false);
                    break;
                case "1":
                    Pronunciations.EnableOrDisabledPronunciation(true);
                    break;
                // For each data row, the ticked state comes from CheckBoxState and the id from the
                // ltrId literal; header and footer rows are skipped.
                case "2": foreach (GridViewRow row in GridView_Pronunciations.Rows)
                     {
                         if (row.RowType == DataControlRowType.DataRow)
                         {
                             CheckBox status = (CheckBox)row.FindControl("CheckBoxState");
                             if (status.Checked)
                             {
                                 Literal ltrId = (Literal)row.FindControl("ltrId");
                                 Pronunciations.EnableOrDisabledPronunciation(int.Parse(ltrId.Text), false);
                             }
                         }
                     }
                    break;
                case "3":
                    foreach (GridViewRow row in GridView_Pronunciations.Rows)
                        {
                            if (row.RowType == DataControlRowType.DataRow)
                            {
                                CheckBox status = (CheckBox)row.FindControl("CheckBoxState");
                                if (status.Checked)
                                {
                                    Literal ltrId = (Literal)row.FindControl("ltrId");
                                    Pronunciations.EnableOrDisabledPronunciation(int.Parse(ltrId.Text), true);
                                }
                            }
                        }
                    break;
                case "4":
                    foreach (GridViewRow row in GridView_Pronunciations.Rows)
                    {
                        if (row.RowType == DataControlRowType.DataRow)
                        {
                            CheckBox status = (CheckBox)row.FindControl("CheckBoxState");
                            if (status.Checked)
                            {
                                Literal ltrId = (Literal)row.FindControl("ltrId");
                                Pronunciations.Delete(int.Parse(ltrId.Text));
                            }
                        }
                    }
                    break;
            }

            // The reset runs after every action, so an id left in ltr_Id cannot send a later
            // update to a row that was just deleted or changed.
            TextBox_Name.Text = string.Empty;
            CheckBoxIsActive.Checked = true;
            ltr_Id.Text = string.Empty;
            GridView_Pronunciations.SelectedIndex = -1;
            GridView_Pronunciations.DataBind();
        }

        /// <summary>
        /// Does the same as action "4" of Button_Actions_Click: it deletes every ticked data row by
        /// id and then resets the form and the grid.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Pronunciations.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox status = (CheckBox)row.FindControl("CheckBoxState");
                    if (status.Checked)
                    {
                        Literal ltrId = (Literal) row.FindControl("ltrId");
                        Pronunciations.Delete(int.Parse(ltrId.Text));
                    }
                }
            }

            TextBox_Name.Text = string.Empty;
            CheckBoxIsActive.Checked = true;
            ltr_Id.Text = string.Empty;
            GridView_Pronunciations.SelectedIndex = -1;
            GridView_Pronunciations.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                Pronunciations pronunciation = new Pronunciations();
                pronunciation.Pronunciation = TextBox_Name.Text;
                pronunciation.IsActive = CheckBoxIsActive.Checked;
                // A positive result means added and -1 means the saying already exists. Any other
                // value, or an exception, shows the failure message. The form is cleared only on
                // success.
                int r = pronunciation.Insert();
                if (r > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Name.Text = string.Empty;
                    CheckBoxIsActive.Checked = true;
                    ltr_Id.Text = string.Empty;
                    GridView_Pronunciations.SelectedIndex = -1;
                    GridView_Pronunciations.DataBind();
                }
                else if (r == -1)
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
            // Without an id in ltr_Id, no saying was selected, so the click is ignored and no
            // message is shown.
            if (ltr_Id.Text != "")
            {
                Pronunciations pronunciation = new Pronunciations();
                pronunciation.Pronunciation = TextBox_Name.Text;
                pronunciation.IsActive = CheckBoxIsActive.Checked;
                pronunciation.PronunciationId = int.Parse(ltr_Id.Text);
                if (pronunciation.Update())
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                    TextBox_Name.Text = string.Empty;
                    CheckBoxIsActive.Checked = true;
                    ltr_Id.Text = string.Empty;
                    GridView_Pronunciations.SelectedIndex = -1;
                    GridView_Pronunciations.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }
        }

        protected void GridView_Pronunciations_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // The command argument is the saying's id. If the lookup returns null, the form
                // keeps its contents.
                int pronunciationId = Convert.ToInt32(e.CommandArgument);
                Pronunciations pronunciation = Pronunciations.GetPronunciationById(pronunciationId);
                if (pronunciation != null)
                {
                    TextBox_Name.Text = pronunciation.Pronunciation;
                    CheckBoxIsActive.Checked = pronunciation.IsActive;
                    ltr_Id.Text = pronunciation.PronunciationId.ToString();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت سخنان قصار");
        }

        #endregion
    }
}
