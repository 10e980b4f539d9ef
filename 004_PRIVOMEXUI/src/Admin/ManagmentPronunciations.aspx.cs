/*
 * Admin page for the pronunciation records, each holding one text and an active flag. Save inserts
 * a record from the form. Select in the grid loads a record into the form and keeps its id in
 * ltr_Id, and Update writes the form back to that id. Button_Actions applies the choice in
 * DropDownListActions, either to all records or to the rows whose CheckBoxState is checked. After
 * every change that succeeds, the form goes back to its default (empty text, active checked, no
 * id), the grid selection is cleared and the grid is rebound.
 */
using System;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentPronunciations : BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_Pronunciations;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Pronunciations;
        protected System.Web.UI.WebControls.TextBox TextBox_Name;
        protected System.Web.UI.WebControls.CheckBox CheckBoxIsActive;
        protected System.Web.UI.WebControls.DropDownList DropDownListActions;
        protected System.Web.UI.WebControls.Label Label_Message;
        protected System.Web.UI.WebControls.Literal ltr_Id;
        protected System.Web.UI.WebControls.Button Button_Save1;
        protected System.Web.UI.WebControls.Button Button_Actions;
        protected System.Web.UI.WebControls.Button Button_Update;
        /// <summary>
        /// Action values are "0" and "1" (call the flag-only overload with false or true), "2" and
        /// "3" (disable or enable each checked row), and "4" (delete each checked row). Any other
        /// value changes nothing, but the form is still reset and the grid rebound.
        /// </summary>
        protected void Button_Actions_Click(object sender, System.EventArgs e)
        {
            switch (DropDownListActions.SelectedValue)
            { 
                case "0":
                    // Cases "0" and "1" pass only the flag and no row id. The per-row cases below
                    // pass each checked row's id as well.
                    PRIVOMEX.BLL.Pronunciations.Pronunciations.EnableOrDisabledPronunciation(false);
                    break;
                case "1":
                    PRIVOMEX.BLL.Pronunciations.Pronunciations.EnableOrDisabledPronunciation(true);
                    break;
                case "2":  //disable
                    // Rows are those bound before this postback. Each checked row's id is read
                    // from its ltrId literal and must parse as an int.
                    foreach (GridViewRow row in this.GridView_Pronunciations.Rows)
                    {
                        if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                        {
                            System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBoxState");
                            if (cbox.Checked)
                            {
                                System.Web.UI.WebControls.Literal ltr = (System.Web.UI.WebControls.Literal)row.FindControl("ltrId");
                                PRIVOMEX.BLL.Pronunciations.Pronunciations.EnableOrDisabledPronunciation(int.Parse(ltr.Text), false);
                            }
                        }
                    }
                    break;
                case "3": //enable
                    foreach (GridViewRow row in this.GridView_Pronunciations.Rows)
                    {
                        if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                        {
                            System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBoxState");
                            if (cbox.Checked)
                            {
                                System.Web.UI.WebControls.Literal ltr = (System.Web.UI.WebControls.Literal)row.FindControl("ltrId");
                                PRIVOMEX.BLL.Pronunciations.Pronunciations.EnableOrDisabledPronunciation(int.Parse(ltr.Text), true);
                            }
                        }
                    }
                    break;
                case "4": // delete
                    foreach (GridViewRow row in this.GridView_Pronunciations.Rows)
                    {
                        if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                        {
                            System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBoxState");
                            if (cbox.Checked)
                            {
                                System.Web.UI.WebControls.Literal ltr = (System.Web.UI.WebControls.Literal)row.FindControl("ltrId");
                                PRIVOMEX.BLL.Pronunciations.Pronunciations.Delete(int.Parse(ltr.Text));
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // This reset runs after every action value, including the default case, so any record
            // loaded into the form for editing is dropped.
            this.TextBox_Name.Text = string.Empty;
            this.CheckBoxIsActive.Checked = true;
            this.ltr_Id.Text = string.Empty;
            this.GridView_Pronunciations.SelectedIndex = -1;
            this.GridView_Pronunciations.DataBind();
        }

        /// <summary>
        /// Deletes each checked row exactly as action "4" does, then resets the form and rebinds
        /// the grid.
        /// </summary>
        protected void Button_Delete_Click(object sender, System.EventArgs e)
        {
            foreach (System.Web.UI.WebControls.GridViewRow row in this.GridView_Pronunciations.Rows)
            {
                if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBoxState");
                    if (cbox.Checked)
                    {
                        System.Web.UI.WebControls.Literal ltr = (System.Web.UI.WebControls.Literal)row.FindControl("ltrId");
                        PRIVOMEX.BLL.Pronunciations.Pronunciations.Delete( int.Parse(ltr.Text));
                    }
                }
            }
            this.TextBox_Name.Text = string.Empty;
            this.CheckBoxIsActive.Checked = true;
            this.ltr_Id.Text = string.Empty;
            this.GridView_Pronunciations.SelectedIndex = -1;
            this.GridView_Pronunciations.DataBind();
        }

        protected void Button_Save1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new record carries only the text and the flag. Its id is left for Insert to
                // assign.
                PRIVOMEX.BLL.Pronunciations.Pronunciations pron = new PRIVOMEX.BLL.Pronunciations.Pronunciations();
                pron.Pronunciation = TextBox_Name.Text;
                pron.IsActive = CheckBoxIsActive.Checked;

                // A result above zero counts as inserted, -1 as a record that already exists, and
                // any other value as failed. On the two failure results the form keeps its input
                // so it can be corrected. An exception from Insert shows the same message as the
                // failure result.
                int result = pron.Insert();

                if (result > 0)
                {
                    this.Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    this.TextBox_Name.Text = string.Empty;
                    this.CheckBoxIsActive.Checked = true;
                    this.ltr_Id.Text = string.Empty;
                    this.GridView_Pronunciations.SelectedIndex = -1;
                    this.GridView_Pronunciations.DataBind();
                }
                else if (result == -1)
                    this.Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";

            }
            catch (Exception)
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }

        }

        protected void Button_Update_Click(object sender, System.EventArgs e)
        {
            // Without an id loaded by Select, Update returns silently.
            if (this.ltr_Id.Text == "") return;

            PRIVOMEX.BLL.Pronunciations.Pronunciations pron = new PRIVOMEX.BLL.Pronunciations.Pronunciations();
            pron.Pronunciation = TextBox_Name.Text;
            pron.IsActive = CheckBoxIsActive.Checked;
            // ltr_Id is only ever set from PronunciationId in RowCommand, so it parses as an int.
            pron.PronunciationId = int.Parse(this.ltr_Id.Text);

            // There is no try/catch here. When Update returns false, the form keeps its input and
            // the id stays loaded, so a retry targets the same record.
            if (pron.Update())
            {
                this.Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                this.TextBox_Name.Text = string.Empty;
                this.CheckBoxIsActive.Checked = true;
                this.ltr_Id.Text = string.Empty;
                this.GridView_Pronunciations.SelectedIndex = -1;
                this.GridView_Pronunciations.DataBind();
            }
            else
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_Pronunciations_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // CommandArgument must be the pronunciation id. If no record is found the form is
                // left as it was, so an id loaded earlier stays in ltr_Id.
                int id = Convert.ToInt32(e.CommandArgument);
                PRIVOMEX.BLL.Pronunciations.Pronunciations pron = PRIVOMEX.BLL.Pronunciations.Pronunciations.GetPronunciationById(id);
                if (pron == null) return;
                this.TextBox_Name.Text = pron.Pronunciation;
                this.CheckBoxIsActive.Checked = pron.IsActive;
                this.ltr_Id.Text = pron.PronunciationId.ToString();
            }

        }
            
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Only the title is set here. The grid is filled by its data source.
            PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت سخنان قصار");

        }
    }
}
