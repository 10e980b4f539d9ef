/*
 * Lists cash payments in an admin grid and deletes the ones ticked. The delete handler walks the
 * grid's data rows, reads each checked row's id from its literal and deletes it through Cashs. It
 * then clears the selection and rebinds, so the grid reloads without the removed rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PRIVOMEX.BLL.Shops;


namespace PRIVOMEX.UI.Admin
{
    public class ManagmentCash : BasePage
    {
        protected ObjectDataSource ObjectDataSourceDetails;
        protected ObjectDataSource ObjectDataSourceCashList;
        protected GridView GridView_CashList;
        protected DetailsView DetailsView1;
        protected GridView GridView_BuyDetails;
        protected ObjectDataSource ObjectDataSourceOrderDetails;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow r in GridView_CashList.Rows)
            {
                // Header, footer and pager rows hold no checkbox, so only data rows are examined.
                if (r.RowType == DataControlRowType.DataRow)
                {
                    CheckBox chkdelete = (CheckBox)r.FindControl("CheckBox_Delete");
                    if (chkdelete.Checked)
                    {
                        Literal id = (Literal)r.FindControl("Ltr_Id");
                        Cashs.Delete(int.Parse(id.Text));
                    }
                }
            }

            // Resetting the selection first keeps a deleted row from staying selected after the
            // rebind.
            GridView_CashList.SelectedIndex = -1;
            GridView_CashList.DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مدیریت پرداخت های نقدی");
        }
    }
}
