/*
 * Code-behind for an admin page that assigns members, each with a designation, to one managing
 * council whose id comes from the mid query-string value. Save inserts a new assignment, and
 * Update rewrites the one whose id is in ltr_Id. Delete removes every checked row on the grid's
 * current page, and each successful change rebinds the grid. Save and Update return without a
 * message when mid is absent. Row binding builds each row's display name from its first-name and
 * last-name literals.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentManagingCouncilCollections : BasePage
    {
        protected GridView GridView_ManagingCouncil;
        protected ObjectDataSource ObjectDataSource_ManagingCouncil;
        protected DropDownList DropDownListGroups;
        protected ObjectDataSource ObjectDataSourceGroups;
        protected DropDownList DropDownListUsers;
        protected ObjectDataSource ObjectDataSourceUsers;
        protected DropDownList DropDownListDesignations;
        protected ObjectDataSource ObjectDataSourceDesignations;
        protected Label Label_Message;
        /// <summary>
        /// Id of the assignment to update. Update does nothing while it is empty, and this class
        /// only ever clears it.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        /// <summary>
        /// GridView.Rows holds only the rows of the page being shown, so ticked rows on other pages
        /// are not deleted. Each ticked row is deleted by the id in its Ltr_Id literal, then ltr_Id
        /// is cleared and the grid rebinds.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow myrow in this.GridView_ManagingCouncil.Rows)
            {
                if (myrow.RowType == DataControlRowType.DataRow)
                {

                    // Each data row's template must contain CheckBox_Delete and Ltr_Id, and Ltr_Id
                    // must hold an integer, because both controls are cast and read without a null
                    // check.
                    CheckBox CheckBox_Delete = (CheckBox)myrow.FindControl("CheckBox_Delete");
                    if (CheckBox_Delete.Checked)
                    {
                        Literal Ltr_Id = (Literal)myrow.FindControl("Ltr_Id");
                        ManagingCouncilCollections.Delete(int.Parse(Ltr_Id.Text));
                    }
                }
            }
            ltr_Id.Text = string.Empty;
            GridView_ManagingCouncil.SelectedIndex = -1;
            GridView_ManagingCouncil.DataBind();
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {

            try
            {
                // mid selects the council that every new assignment belongs to. Without it the
                // click returns before any message is set.
                if (string.IsNullOrEmpty(Request.QueryString["mid"]))
                    return;
                // A mid value that is not a number throws here, and the catch reports it as a
                // failed insert.
                int manageCouncilId = Convert.ToInt32(Request.QueryString["mid"]);
                ManagingCouncilCollections managingCouncilCollection = new ManagingCouncilCollections
                {
                    DesignationId = Convert.ToByte(DropDownListDesignations.SelectedValue),
                    MemberId = Convert.ToInt32(DropDownListUsers.SelectedValue),
                    ManagingCouncilId = manageCouncilId
                };
                // Uses the same result rule as the council form: above zero means saved, -1 means
                // it already exists, and anything else is a failure.
                int result = managingCouncilCollection.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";

                    ltr_Id.Text = string.Empty;
                    GridView_ManagingCouncil.SelectedIndex = -1;
                    GridView_ManagingCouncil.DataBind();
                }
                else if (result == -1)
                {
                    Label_Message.Text = "گزينه مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }
            }
            catch (Exception)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            
             
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {


            // Both an edited id and mid are needed, and a missing one ends the click silently. The
            // conversions below run outside any try block, so a bad value leaves the handler as an
            // exception.
            if (ltr_Id.Text == "") return;

            if (string.IsNullOrEmpty(Request.QueryString["mid"]))
                return;
            int manageCouncilId = Convert.ToInt32(Request.QueryString["mid"]);
            ManagingCouncilCollections managingCouncilCollection = new ManagingCouncilCollections();

            managingCouncilCollection.DesignationId = Convert.ToByte(DropDownListDesignations.SelectedValue);
            managingCouncilCollection.MemberId = Convert.ToInt32(DropDownListUsers.SelectedValue);
            managingCouncilCollection.ManagingCouncilId = manageCouncilId;
            managingCouncilCollection.Id = int.Parse(ltr_Id.Text);

            if (managingCouncilCollection.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                ltr_Id.Text = string.Empty;

                GridView_ManagingCouncil.SelectedIndex = -1;
                GridView_ManagingCouncil.DataBind();
            }
            else
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        /// <summary>
        /// Fills Ltr_Name with the first and last name joined by a space and HTML-encoded. For
        /// example, literals holding X and Y give "X Y". Header, footer and pager rows return
        /// early.
        /// </summary>
        protected void GridView_ManagingCouncil_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow Row = e.Row;
            if (Row.RowType != DataControlRowType.DataRow) return;
            using (Literal ltr_fn = (Literal)Row.FindControl("Ltr_FirstName"))
            using (Literal ltr_ln = (Literal)Row.FindControl("Ltr_LastName"))
            using (Literal ltr_name = (Literal)Row.FindControl("Ltr_Name"))
            {
                // Only Ltr_Name is null-checked. Wherever Ltr_Name exists, the first-name and
                // last-name literals must exist in the template too.
                if (ltr_name != null) ltr_name.Text = Server.HtmlEncode(ltr_fn.Text + " " + ltr_ln.Text);
            }
        }



        /// <summary>
        /// Sets only the page title, on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت اعضاي هيئت مديره");
        }
    }
}
