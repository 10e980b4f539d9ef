/*
 * An admin form and grid that add, edit and delete Degrees records, each of which has only a
 * title. Selecting a grid row copies its title into TextBox_Title and its id into ltr_Id, and
 * Update later reads that id. Save ignores ltr_Id and always inserts a new record. After each
 * successful change, and after Delete, the form is cleared, the grid selection is reset and the
 * grid is rebound, so the form returns to adding mode.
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
using System.Web.Configuration;

using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentDegrees : BasePage
    {
        protected GridView GridView_Degrees;
        protected ObjectDataSource ObjectDataSource_Degrees;
        protected TextBox TextBox_Title;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        #region "Button"

        /// <summary>
        /// Deletes every checked row, one call per row, using the id held in that row's ltrId
        /// literal. No result is checked and no message is shown. The form is then cleared whether
        /// or not anything was deleted.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            CheckBox chkselect;
            Literal litid;

            foreach (GridViewRow row in GridView_Degrees.Rows)
            {
                // Only data rows are examined, so header, footer and pager rows are skipped.
                if (row.RowType == DataControlRowType.DataRow)
                {
                    chkselect = (CheckBox)row.FindControl("CheckBoxDelete");
                    if (chkselect.Checked == true)
                    {
                        litid = (Literal)row.FindControl("ltrId");
                        Degrees.Delete((int.Parse(litid.Text)));
                    }
                }
            }
            TextBox_Title.Text = string.Empty;
            ltr_Id.Text = string.Empty;

            // The selection is reset before rebinding so that no row stays highlighted as the
            // edited one once the form has been emptied.
            GridView_Degrees.SelectedIndex = -1;
            GridView_Degrees.DataBind();
        }

        /// <summary>
        /// Inserts a new record from the title alone. A positive result is success, -1 is taken as
        /// a duplicate and any other value gets the generic error message. An exception during the
        /// insert shows that same generic message.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                Degrees degree = new Degrees();
                degree.Title = TextBox_Title.Text;

                int result = degree.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "گزينه مورد نظر در نرم افزار ثبت شد.";

                    TextBox_Title.Text = string.Empty;
                    ltr_Id.Text = string.Empty;

                    GridView_Degrees.SelectedIndex = -1;
                    GridView_Degrees.DataBind();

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


        /// <summary>
        /// An empty ltr_Id means no row was selected, so the method returns without a message.
        /// Otherwise a fresh Degrees object carrying only Title and Id is updated.
        /// </summary>
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (ltr_Id.Text == "")
                return;

            Degrees degree = new Degrees();

            degree.Title = TextBox_Title.Text;
            degree.Id = int.Parse(ltr_Id.Text);

            if (degree.Update())
            {
                Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                TextBox_Title.Text = string.Empty;
                ltr_Id.Text = string.Empty;

                GridView_Degrees.SelectedIndex = -1;
                GridView_Degrees.DataBind();
            }
            else
            {

                Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
            }
        }

        #endregion

        #region "GridView"

        protected void GridView_Degrees_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // The command argument is taken as the record id. When no record is found, the
                // form is left as it was.
                int degreeId = System.Convert.ToInt32(e.CommandArgument);
                Degrees degree = Degrees.GetDegreeById(degreeId);
                if (degree == null)
                {
                    return;
                }

                TextBox_Title.Text = degree.Title;
                // Filling ltr_Id is what switches the form from adding to editing, because Update
                // returns early while it is empty.
                ltr_Id.Text = degree.Id.ToString();
            }
        }


        #endregion


        #region "Page"

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت مقاطع تحصيلي");
        }

        #endregion


    }
}
