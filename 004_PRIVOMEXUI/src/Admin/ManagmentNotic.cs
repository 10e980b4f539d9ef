/*
 * Edits notices, each with a title, an HTML body taken from Editor and an archived flag. The grid
 * lists the notices, and Select loads one into the form and stores its id in ltr_Id, which Update
 * needs. Save, Update and Delete change the store and then reset the form and rebind the grid.
 * Save never sets IsArchived, so only Update writes the archive checkbox.
 */
using System;
using System.Web;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentNotic:BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_Notics;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Notics;
        protected System.Web.UI.WebControls.TextBox TextBox_Title;
        protected System.Web.UI.HtmlControls.HtmlTextArea Editor;
        protected System.Web.UI.WebControls.CheckBox CheckBoxArchived;
        protected System.Web.UI.WebControls.Label Label_Message;
        protected System.Web.UI.WebControls.Literal ltr_Id;
        protected System.Web.UI.WebControls.Button Button_Save1;
        protected System.Web.UI.WebControls.Button Button_Update;
        protected System.Web.UI.WebControls.Button Button_Delete;

        /// <summary>
        /// Deletes each ticked notice on the grid's current page, using the id in its Ltr_Id
        /// literal. It then clears the whole form, including the archive box.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView_Notics.Rows)
            {
                if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    var cb = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBox_Delete");

                    if (cb.Checked)
                    {
                        var ltrID = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_Id");

                        // Notices are deleted one call at a time, so a failure part way leaves the
                        // earlier ones already deleted.
                        BLL.Notics.Notics.Delete(Int32.Parse(ltrID.Text));
                    }
                }
            }

            TextBox_Title.Text = String.Empty;

            Editor.InnerHtml = String.Empty;

            ltr_Id.Text = String.Empty;

            CheckBoxArchived.Checked = false;

            GridView_Notics.SelectedIndex = -1;

            GridView_Notics.DataBind();
        }

        /// <summary>
        /// Insert's code: above zero means saved, -1 means already registered, and any other value
        /// means failure. Any exception shows the same failure message.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var notic = new BLL.Notics.Notics
                {
                    Title = TextBox_Title.Text,
                    Body = Editor.InnerHtml
                };

                var successCode = notic.Insert();

                if (successCode > 0)
                {
                    Label_Message.Text = "اطلاعيه مورد نظر در نرم افزار ثبت شد.";

                    // The archive checkbox is not reset after an insert.
                    TextBox_Title.Text = String.Empty;

                    Editor.InnerHtml = String.Empty;

                    ltr_Id.Text = String.Empty;

                    GridView_Notics.SelectedIndex = -1;

                    GridView_Notics.DataBind();
                }
                else if (successCode == -1)
                    Label_Message.Text = "اطلاعيه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "اطلاعيه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        /// <summary>
        /// Builds a fresh notice object from the form and ltr_Id instead of loading the stored one.
        /// An empty ltr_Id means nothing is selected, so nothing happens and no message appears.
        /// </summary>
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (ltr_Id.Text != "")
            {
                var notic = new BLL.Notics.Notics
                {
                    NoticId = Int32.Parse(ltr_Id.Text),
                    Title = TextBox_Title.Text,
                    Body = Editor.InnerHtml,
                    IsArchived = CheckBoxArchived.Checked
                };

                var result = notic.Update();

                if (result)
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                    // CheckBoxArchived keeps its state after a successful update. Delete is the
                    // only action that clears it.
                    Editor.InnerHtml = String.Empty;

                    TextBox_Title.Text = String.Empty;

                    ltr_Id.Text = String.Empty;

                    GridView_Notics.SelectedIndex = -1;

                    GridView_Notics.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }
        }

        /// <summary>
        /// Handles only Select. It loads the notice whose id is in CommandArgument into the form
        /// and leaves the form alone if none matches.
        /// </summary>
        protected void GridView_Notics_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                var noticId = Convert.ToInt32(e.CommandArgument);

                var notic = BLL.Notics.Notics.GetNoticById(noticId);

                if (notic == null) return;

                TextBox_Title.Text = notic.Title;

                Editor.InnerHtml = notic.Body;

                ltr_Id.Text = notic.NoticId.ToString();

                CheckBoxArchived.Checked = notic.IsArchived;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the page heading through the lbl_PageTitle control on every request.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت اعلانات");
        }

    }
}
