/*
 * Admin page for orders. Selecting a grid row loads the order's user name, id and status into the
 * form. The update button saves a new status for that order, and the delete button removes every
 * ticked order. ltr_Id carries the selected order's id across postbacks, and Update does nothing
 * while it is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;
using PRIVOMEX.BLL.Shops;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentOrders : PRIVOMEX.BasePage
    {
        protected DropDownList DropDownListOrderType;
        protected ObjectDataSource ObjectDataSourceBuyList;
        protected GridView GridView_BuyList;
        protected Literal LiteralUserName;
        protected DropDownList DropDownListOrderType0;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Update;
        protected Button Button_Delete;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مدیریت سفارشات");

        }
        /// <summary>
        /// CommandArgument carries the order id. The status enum is cast to byte, and its number as
        /// a string selects the matching drop-down item.
        /// </summary>
        protected void GridView_BuyList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                int Id = int.Parse(e.CommandArgument.ToString());
                Orders order = Orders.GetOrderById(Id);
                this.LiteralUserName.Text = order.UserName;
                ltr_Id.Text = order.Id.ToString();
                DropDownListOrderType0.SelectedValue = ((byte)order.Status).ToString();
            }
        }
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (this.ltr_Id.Text != "")
            {
                // This reverses the selection step: the item value is parsed as a byte and cast to
                // OrderStatus, so item values must be the enum's numeric values.
                if (Orders.Update(int.Parse(ltr_Id.Text), (PRIVOMEX.OrderStatus)byte.Parse(this.DropDownListOrderType0.SelectedItem.Value)))
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                    ltr_Id.Text = string.Empty;
                    this.GridView_BuyList.SelectedIndex = -1;
                    GridView_BuyList.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }

            }
        }
        /// <summary>
        /// Deletes each data row whose CheckBox_Delete is ticked, by the id in its Ltr_Id literal,
        /// then clears the selection and rebinds the grid.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in this.GridView_BuyList.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox cbDelete = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (cbDelete.Checked)
                    {
                        Literal ltrId = (Literal)row.FindControl("Ltr_Id");
                        Orders.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            this.GridView_BuyList.SelectedIndex = -1;
            this.GridView_BuyList.DataBind();
        }
    }
}
