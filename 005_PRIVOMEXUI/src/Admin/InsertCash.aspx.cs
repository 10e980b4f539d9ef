/*
 * Records a cash payment against an order picked in a drop-down. The click handler builds a
 * Shops.Cashs record from the selected item, inserts it and shows the outcome in Label_Message.
 * The return code of Insert picks the message: positive means added, -1 means already present, and
 * anything else means failed. An exception also shows the failure message. On success the cash
 * grid and the order list are rebound so that both show the new record.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Admin
{
    public partial class InsertCash : BasePage
    {
        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت مبالغ نقدی");
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                BLL.Shops.Cashs cash = new BLL.Shops.Cashs();

                // SelectedIndex is -1 when nothing is selected, for example when the order list is
                // empty. The handler returns here before reading SelectedItem, which would then be
                // null.
                if (DropDownListOrders.SelectedIndex == -1)
                {
                    Label_Message.Text = "برای پرداخت نقدی لطفا یک سفارش را انتخاب نمایید";
                    return;
                }

                // The order id is parsed from the item's display text, and the user name comes
                // from its value. If the text is not numeric, int.Parse throws and the catch shows
                // the failure message.
                cash.OrderId = int.Parse(DropDownListOrders.SelectedItem.Text);
                cash.UserName = DropDownListOrders.SelectedItem.Value;

                int r = cash.Insert();
                if (r > 0)
                {
                    Label_Message.Text = "گزینه مورد نظر در نرم افزار ثبت شد.";
                    GridView_CashList.SelectedIndex = -1;
                    GridView_CashList.DataBind();
                    // The order list is rebound before its selection is cleared, so the reset
                    // applies to the freshly bound items.
                    DropDownListOrders.DataBind();
                    DropDownListOrders.SelectedIndex = -1;
                }
                else if (r == -1)
                    Label_Message.Text = "گزینه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "گرینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "'گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        #endregion
    }
}
