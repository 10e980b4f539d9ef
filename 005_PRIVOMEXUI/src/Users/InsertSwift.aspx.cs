/*
 * Lets a user record a bank transfer paid against one of their orders. The save handler fills a
 * Shops.Swifts record from the form and the signed-in user's name. It converts the typed Persian
 * date to a Gregorian DateTime through ConvertToGregorian, inserts the record and shows the result
 * in Label_Message. On success the inputs are cleared and the transfer grid is rebound.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Persia;
using PRIVOMEX.BLL;

namespace PRIVOMEX.UI.Users
{
    public partial class InsertSwift : BasePage
    {
        #region Static_Methods

        /// <summary>
        /// Passes year, month, day and calendar type straight to
        /// Persia.Calendar.ConvertToGregorian; the save handler always passes DateType.Persian.
        /// </summary>
        public static DateTime ConvertToGregorian(int year, int month, int day, DateType dateType)
        {
            return Persia.Calendar.ConvertToGregorian(year, month, day, dateType);
        }

        #endregion

        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت حواله های کاربر");
        }

        /// <summary>
        /// ثبت حواله های واریزی کاربر
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                BLL.Shops.Swifts swift = new BLL.Shops.Swifts();

                // SelectedIndex is -1 when the order list holds nothing, which the message reports
                // as the user having no orders yet.
                if (DropDownListOrders.SelectedIndex == -1)
                {
                    Label_Message.Text = "تاکنون هیچ سفارشی به نام شما در سایت ثبت نشده است";
                    return;
                }

                // DropDownList.Text returns the selected value. A non-numeric order id or price
                // makes Parse throw, and the catch then shows the failure message.
                swift.OrderId = int.Parse(DropDownListOrders.Text);
                swift.UserName = User.Identity.Name;
                swift.AccountId = TextBoxAccountId.Text;
                swift.Price = decimal.Parse(TextBoxPrice.Text);
                swift.SwiftNumber = TextBoxSwiftNumber.Text;
                // The date typed in the date box, a Persian year/month/day such as 1389/01/05; an
                // empty box gives the current time. UTC plus 3.5 hours gives Iran Standard Time,
                // e.g. 10:00 UTC becomes 13:30.
                string[] date = TextBoxDate.Text.Split('/');
                // If the typed date has fewer than three parts separated by slashes, indexing date
                // throws and the catch reports the failure.
                swift.CreatedDate = TextBoxDate.Text == "" ? DateTime.UtcNow.AddHours(3.5)
                    : ConvertToGregorian(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), DateType.Persian);

                // A positive result means the transfer was stored and -1 means it already exists;
                // any other value shows the failure message.
                int r = swift.Insert();
                if (r > 0)
                {
                    Label_Message.Text = "گزینه مورد نظر در نرم افزار ثبت شد.";
                    TextBoxAccountId.Text = string.Empty;
                    TextBoxDate.Text = string.Empty;
                    TextBoxPrice.Text = string.Empty;
                    TextBoxSwiftNumber.Text = string.Empty;
                    GridView_SwiftList.DataBind();
                    GridView_SwiftList.SelectedIndex = -1;
                }
                else if (r == -1)
                    Label_Message.Text = "گزینه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        #endregion
    }
}
