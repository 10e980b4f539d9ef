/*
 * Admin page for online payments; its only action deletes the payments ticked in the grid and then
 * rebinds the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPayOnline : BasePage
    {

        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مدیریت پرداخت های اینترنتی");
        }

        /// <summary>
        /// Only data rows are checked. The Ltr_Id literal of each ticked row supplies the id passed
        /// to PayOnlines.Delete. The selection is reset before rebinding so that no removed row
        /// stays selected.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_OnlineList.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox status = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (status.Checked)
                    {
                        Literal ltrId = (Literal)row.FindControl("Ltr_Id");
                        BLL.Shops.PayOnlines.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            GridView_OnlineList.SelectedIndex = -1;
            GridView_OnlineList.DataBind();
        }

        #endregion
    }
}
