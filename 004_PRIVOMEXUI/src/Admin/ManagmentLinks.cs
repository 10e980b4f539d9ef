/*
 * Manages a list of links from one admin page. The grid, fed by ObjectDataSource_Links, shows the
 * stored links. Selecting a row copies one link into the edit form and puts its id into ltr_Id,
 * and Update later reads that id, so ltr_Id is the only state that links a selection to an update.
 * Save checks the address with Helpers.IsValidUrlAddress and inserts a new link. Delete removes
 * each ticked row. After each successful action the form is cleared and the grid is rebound, so it
 * shows the changed list.
 */
using System;
using System.Web;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentLinks : BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_Links;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Links;
        protected System.Web.UI.WebControls.TextBox TextBox_Name;
        protected System.Web.UI.WebControls.TextBox TextBox_Address;
        protected System.Web.UI.WebControls.TextBox TextBox_Priority;
        protected System.Web.UI.WebControls.CheckBox CheckBoxIsActive;
        protected System.Web.UI.WebControls.Label Label_Message;
        /// <summary>
        /// Holds the id of the link picked in the grid. Update does nothing while it is empty, and
        /// Delete and a successful Update clear it again.
        /// </summary>
        protected System.Web.UI.WebControls.Literal ltr_Id;
        protected System.Web.UI.WebControls.Button Button_Save1;
        protected System.Web.UI.WebControls.Button Button_Update;
        protected System.Web.UI.WebControls.Button Button_Delete;

        /// <summary>
        /// Walks GridView_Links.Rows, which holds only the rows on the page now shown. A link can
        /// be deleted only if it is visible and its box is ticked. Each ticked link is deleted by
        /// its own Delete call, so a failure part way leaves the earlier rows already deleted.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView_Links.Rows)
            {
                // Header, footer and pager rows carry no delete checkbox, so only data rows are
                // inspected.
                if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    var cb = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBox_Delete");

                    if (cb.Checked)
                    {
                        // The link id is read from the row's Ltr_Id literal, not from the grid's
                        // data keys.
                        var ltrID = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_Id");

                        BLL.Links.Links.Delete(Int32.Parse(ltrID.Text));
                    }
                }
            }

            TextBox_Address.Text = String.Empty;

            TextBox_Name.Text = String.Empty;

            TextBox_Priority.Text = String.Empty;

            CheckBoxIsActive.Checked = false;

            ltr_Id.Text = String.Empty;

            // The selection is dropped because the form it fed has just been emptied. DataBind
            // then reloads the list through ObjectDataSource_Links.
            GridView_Links.SelectedIndex = -1;

            GridView_Links.DataBind();
        }

        /// <summary>
        /// Inserts a new link from the form. Insert's return code is read three ways: above zero
        /// means saved, -1 means already registered, and any other value means failure. A priority
        /// that is not a number makes Int32.Parse throw, and the catch turns that into the general
        /// failure message.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                var link = new BLL.Links.Links();

                // The address is checked before any field is copied, so an invalid one returns
                // with a message and nothing is inserted.
                if (!Helpers.IsValidUrlAddress(TextBox_Address.Text))
                {
                    Label_Message.Text = "لطفا يک آدرس معتبر براي وب سايت وارد نماييد.";

                    return;
                }

                link.LinkAddress = TextBox_Address.Text;

                link.LinkName = TextBox_Name.Text;

                link.Priority = Int32.Parse(TextBox_Priority.Text);

                link.IsActive = CheckBoxIsActive.Checked;

                var successCode = link.Insert();

                if (successCode > 0)
                {
                    Label_Message.Text = "لينک مورد نظر در نرم افزار ثبت شد.";

                    // Only the text boxes are emptied after an insert. CheckBoxIsActive keeps its
                    // state, unlike after Update and Delete.
                    TextBox_Address.Text = String.Empty;

                    TextBox_Name.Text = String.Empty;

                    TextBox_Priority.Text = String.Empty;

                    GridView_Links.DataBind();

                    GridView_Links.SelectedIndex = -1;

                }
                else if (successCode == -1)
                    Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        /// <summary>
        /// This handler has no try/catch. A non-numeric id throws out of the handler instead of
        /// setting a message; a priority that is not a number is refused with one.
        /// </summary>
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // An empty ltr_Id means no row was selected, so the handler returns without any
            // message.
            if (ltr_Id.Text == "") return;

            var link = new BLL.Links.Links();

            if (!Helpers.IsValidUrlAddress(TextBox_Address.Text))
            {
                Label_Message.Text = "لطفا يک آدرس معتبر براي وب سايت وارد نماييد.";

                return;
            }

            link.LinkAddress = TextBox_Address.Text;

            link.LinkName = TextBox_Name.Text;

            int priority;

            // TryParse turns a bad priority into the update-failed message. For example, "abc"
            // stops here, while "5" sets Priority to 5.
            if (!Int32.TryParse(TextBox_Priority.Text, out priority))
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";

                return;
            }

            link.Priority = priority;

            link.IsActive = CheckBoxIsActive.Checked;

            // The target row is the one that the grid's Select command last loaded into ltr_Id.
            link.Id = Int32.Parse(ltr_Id.Text);

            var result = link.Update();

            // Update returns a bool. On true, the form, the active box and the selection are reset
            // the same way as after Delete.
            if (result)
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                TextBox_Address.Text = String.Empty;

                TextBox_Name.Text = String.Empty;

                TextBox_Priority.Text = String.Empty;

                CheckBoxIsActive.Checked = false;

                ltr_Id.Text = String.Empty;

                GridView_Links.SelectedIndex = -1;

                GridView_Links.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        /// <summary>
        /// Handles only the Select command. CommandArgument is read as the link id, the stored link
        /// is copied into the form, and ltr_Id records which link Update will change. If no link
        /// matches, the form is left as it was.
        /// </summary>
        protected void GridView_Links_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                var linkId = Convert.ToInt32(e.CommandArgument);

                var link = BLL.Links.Links.GetLinkById(linkId);

                if (link == null) return;

                TextBox_Address.Text = link.LinkAddress;

                TextBox_Name.Text = link.LinkName;

                TextBox_Priority.Text = link.Priority.ToString();

                CheckBoxIsActive.Checked = link.IsActive;

                ltr_Id.Text = link.Id.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the page heading through the lbl_PageTitle control on every request, postbacks
            // included.
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت لينک هاي مفيد");
        }
    }
}
