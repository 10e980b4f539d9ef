/*
 * Admin page that adds, edits and deletes the membership rows of one managing council, whose id
 * comes from the mid query value. Save inserts a new row from the chosen designation and member.
 * Update writes the same choices to the row whose id a grid Select stored in ltr_Id, and Delete
 * removes every checked row. After each change that succeeds, ltr_Id is cleared, the grid
 * selection is reset and the grid is rebound so it shows the stored rows again. Each grid row
 * shows a name joined from its first-name and last-name literals.
 */
using System;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentManagingCouncilCollections : BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_ManagingCouncil;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_ManagingCouncil;
        protected System.Web.UI.WebControls.DropDownList DropDownListGroups;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceGroups;
        protected System.Web.UI.WebControls.DropDownList DropDownListUsers;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceUsers;
        protected System.Web.UI.WebControls.DropDownList DropDownListDesignations;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDesignations;
        protected System.Web.UI.WebControls.Label Label_Message;
        /// <summary>
        /// Holds the id of the row picked with Select, and keeps it across postbacks. Empty means
        /// no row is selected, and Update then does nothing.
        /// </summary>
        protected System.Web.UI.WebControls.Literal ltr_Id;
        protected System.Web.UI.WebControls.Button Button_Save1;
        protected System.Web.UI.WebControls.Button Button_Update;
        protected System.Web.UI.WebControls.Button Button_Delete;
        protected void Button_Delete_Click(object sender, System.EventArgs e)
        {
            // Reads the checkboxes of the rows bound before this postback. Each checked row is
            // deleted separately, by the id in its Ltr_Id literal, which must parse as an int.
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView_ManagingCouncil.Rows)
            {
                if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    System.Web.UI.WebControls.CheckBox cbox = (System.Web.UI.WebControls.CheckBox)row.FindControl("CheckBox_Delete");
                    if (cbox.Checked)
                    {
                        System.Web.UI.WebControls.Literal ltr = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_Id");
                        PRIVOMEX.BLL.Members.ManagingCouncilCollections.Delete(int.Parse(ltr.Text));
                    }
                }
            }
            // The selection is cleared after deleting, so that Update no longer points at a row id
            // that may have just been removed.
            this.ltr_Id.Text = string.Empty;
            this.GridView_ManagingCouncil.SelectedIndex = -1;
            this.GridView_ManagingCouncil.DataBind();
        }

        protected void Button_Save1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no mid in the query string, nothing is inserted and no message is shown.
                if (String.IsNullOrEmpty(Request.QueryString["mid"])) return;
                int managingCouncilId = Convert.ToInt32(Request.QueryString["mid"]);
                PRIVOMEX.BLL.Members.ManagingCouncilCollections managingCouncilCollection = new PRIVOMEX.BLL.Members.ManagingCouncilCollections();
                // DesignationId is a byte, so a selected value that is not numeric or is above 255
                // throws here. The catch below then shows the error message.
                managingCouncilCollection.DesignationId = Convert.ToByte(DropDownListDesignations.SelectedValue);
                managingCouncilCollection.MemberId = Convert.ToInt32(DropDownListUsers.SelectedValue);
                managingCouncilCollection.ManagingCouncilId = managingCouncilId;
                // The result picks the message. Above zero counts as inserted, -1 as already
                // present, and any other value as failed. Only the first case clears the selection
                // and rebinds the grid.
                int result = managingCouncilCollection.Insert();
                if (result > 0)
                {
                    this.Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";
                    this.ltr_Id.Text = string.Empty;
                    this.GridView_ManagingCouncil.SelectedIndex = -1;
                    this.GridView_ManagingCouncil.DataBind();
                }
                else if (result == -1)
                    this.Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (System.Exception)
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, System.EventArgs e)
        {
            // Update needs both a selected row id and the mid query value. Unlike Save it has no
            // try/catch, so a bad drop-down value throws out of the handler.
            if (this.ltr_Id.Text == "") return;
            if (String.IsNullOrEmpty(Request.QueryString["mid"])) return;
            int managingCouncilId = Convert.ToInt32(Request.QueryString["mid"]);
            PRIVOMEX.BLL.Members.ManagingCouncilCollections managingCouncilCollection = new PRIVOMEX.BLL.Members.ManagingCouncilCollections();
            managingCouncilCollection.DesignationId = Convert.ToByte(DropDownListDesignations.SelectedValue);
            managingCouncilCollection.MemberId = Convert.ToInt32(DropDownListUsers.SelectedValue);
            managingCouncilCollection.ManagingCouncilId = managingCouncilId;
            // The id comes from ltr_Id, which RowCommand fills from the Select button's
            // CommandArgument. That argument must parse as an int.
            managingCouncilCollection.Id = int.Parse(this.ltr_Id.Text);
            if (managingCouncilCollection.Update())
            {
                this.Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                this.ltr_Id.Text = string.Empty;
                this.GridView_ManagingCouncil.SelectedIndex = -1;
                this.GridView_ManagingCouncil.DataBind();
            }
            else
            {
                this.Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        protected void GridView_ManagingCouncil_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            // Select picks the row that Update writes the chosen member and position to.
            if (e.CommandName == "Select") this.ltr_Id.Text = e.CommandArgument.ToString();
        }

        protected void GridView_ManagingCouncil_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            System.Web.UI.WebControls.GridViewRow row = e.Row;
            if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Ltr_FirstName and Ltr_LastName are read without a null check, so every data
                // row's template must contain both. The name literal gets the two joined by a
                // space and HTML-encoded. For example, "Ali" and "Rezaei" give "Ali Rezaei".
                using (System.Web.UI.WebControls.Literal ltrFName = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_FirstName"))
                using (System.Web.UI.WebControls.Literal ltrLName = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_LastName"))
                using (System.Web.UI.WebControls.Literal ltrName = (System.Web.UI.WebControls.Literal)row.FindControl("Ltr_Name"))
                {
                    if (ltrName != null) ltrName.Text = Server.HtmlEncode(ltrFName.Text + " " + ltrLName.Text);
                }
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Only sets the title. The grid and the three drop-down lists are filled by their data
            // sources.
            PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت اعضاي هيئت مديره");
        }
    }
}
