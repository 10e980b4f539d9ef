/*
 * Admin page for bank transfers; its handler deletes every transfer ticked in the grid and then
 * rebinds the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentSwift : BasePage
    {

        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مدیریت حواله ها");
        }

        /// <summary>
        /// For each data row with CheckBox_Delete ticked, the id in its Ltr_Id literal goes to
        /// Swifts.Delete. The selection is cleared before rebinding so that a removed row does not
        /// stay selected.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_SwiftList.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox status = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (status.Checked)
                    {
                        Literal ltrId = (Literal)row.FindControl("Ltr_Id");
                        BLL.Shops.Swifts.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            GridView_SwiftList.SelectedIndex = -1;
            GridView_SwiftList.DataBind();
        }

        #endregion
    }
}
