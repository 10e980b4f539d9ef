/*
 * Runs checkout as a wizard over the cart stored in the profile. Page_Load hides the wizard when
 * there is no cart and starts signed-in users past the login step. The next-button and step-change
 * handlers push anonymous visitors back to step 0. Finishing writes a cash order from the address
 * fields and the cart total, then one order line per cart item, and only then empties the cart and
 * transfers to the home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PRIVOMEX.BLL.Shops;
using PRIVOMEX.BLL.ShopingCart;
using PRIVOMEX;

namespace PRIVOMEX.UI
{
    public class CheckOut : BasePage
    {
        protected Label NoCardLabel;
        protected Wizard Wizard_CheckOut;
        protected WizardStep Login;
        protected WizardStep GetAddress;
        protected CheckBox CheckBox_UseProfileAddress;
        protected TextBox TextBox_FirstName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox_LastName;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox TextBox_Address;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox TextBox_City;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox TextBox_Mobile;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox TextBox_PostCode;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox TextBox_Tel;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected WizardStep Confrim;
        protected global::ShoppingCart ShoppingCart1;
        protected WizardStep Payment;
        protected WizardStep Finish;
        protected HyperLink HyperLink_ContactManagment;

        /// <summary>
        /// Reads and writes the profile's Cart entry directly; it can be null, which Page_Load
        /// checks.
        /// </summary>
        public Cart Cart
        {
            get
            {
                return (Cart)HttpContext.Current.Profile["Cart"];
            }
            set
            {
                HttpContext.Current.Profile["Cart"] = value;
            }
        }

        protected void CheckBox_UseProfileAddress_CheckedChanged(object sender, EventArgs e)
        {

            // Profile values are copied only when the box is ticked and the first name is blank,
            // so entries already typed are not overwritten. Unticking clears nothing.
            if (CheckBox_UseProfileAddress.Checked && TextBox_FirstName.Text.Trim() == "")
            {
                TextBox_FirstName.Text = HttpContext.Current.Profile["FirstName"].ToString();
                TextBox_LastName.Text = HttpContext.Current.Profile["LastName"].ToString();
                TextBox_Address.Text = HttpContext.Current.Profile["Address"].ToString();
                TextBox_City.Text = HttpContext.Current.Profile["City"].ToString();
                TextBox_Mobile.Text = HttpContext.Current.Profile["Mobile"].ToString();
                TextBox_PostCode.Text = HttpContext.Current.Profile["PostCode"].ToString();
                TextBox_Tel.Text = HttpContext.Current.Profile["Tel"].ToString();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "سفارش کالا");
           
            if (!Page.IsPostBack)
            {
                if (Cart == null)
                {
                    NoCardLabel.Visible = true;
                    Wizard_CheckOut.Visible = false;
                }
               
                // Signed-in users start at step 1, skipping the login step, and others start at
                // step 0. This runs only on the first request, so postbacks keep the current step.
                Wizard_CheckOut.ActiveStepIndex = User.Identity.IsAuthenticated ? 1 : 0;

        }
        }

        ///دريافت آدرس 
        ///بررسي سبد خريد 
        ///پرداخت صورتحساب
        ///تاييديه نهايي
        protected void Wizard1_ActiveStepChanged(object sender, EventArgs e)
        {
            // Whatever step was reached, an anonymous visitor is sent back to step 0.
            if (!User.Identity.IsAuthenticated)
            {
                Wizard_CheckOut.ActiveStepIndex = 0;
                return;
            }
            // An empty cart jumps to step index 2 instead of the step that was chosen.
            if (Cart.Items.Count == 0)
            {
                Wizard_CheckOut.ActiveStepIndex = 2;
            }
           
        }
        protected void Wizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
        {
            try
            {
                Orders order = new Orders();
                order.PayType = PayType.Cash;
                order.UserName = User.Identity.Name;
                order.City = TextBox_City.Text;
                order.Address = TextBox_Address.Text;
                order.Telphone = TextBox_Tel.Text;
                order.PostalCode = TextBox_PostCode.Text;
                order.Mobile = TextBox_Mobile.Text;
                order.Status = OrderStatus.New;
                // Cart.Total is a double and is cast to decimal. The delivery charge is fixed at
                // 2000 and kept in SendPrice, separate from TotalPrice.
                order.TotalPrice = (decimal)Cart.Total;
                order.SendPrice = 2000m;
                order.SendType = SendType.Normal;
                order.Description = "توضیحات اضافی";
                // Lines are written only when Insert returns a positive order id; otherwise the
                // order failed, and it is reported below with the cart kept.
                int orderId = order.Insert();

                if (orderId > 0)
                {
                    // Each line records the item's price and quantity under the new order id, with
                    // the price converted from the cart's double.
                    foreach (CartItem item in Cart.Items)
                    {
                        OrderLines line = new OrderLines();
                        line.OrderId = orderId;
                        line.Price = (decimal)item.Price;
                        line.ProductId = item.ProductId;
                        line.Quantity = item.Quantity;
                        line.Insert();
                    }
                }
                else
                    throw new InvalidOperationException("Order not saved: " + orderId);
            }
            catch(Exception ex)
            {
                // Every failure, including the non-positive id thrown above, is rethrown wrapped
                // with a user-facing message and the original as inner exception. The code below
                // that clears the cart is therefore skipped.
                throw new Exception("در ارسال سفارش شما خطایی به وجود آمده است.", ex);
            }
            // The cart is cleared only after the order and its lines have been written without an
            // exception, and set back so that the profile saves it empty.
            Cart.Items.Clear();
            Cart = Cart;
            // Server.Transfer hands the request to Default.aspx on the server, so the browser's
            // address stays on the checkout page.
            Server.Transfer("~/Default.aspx");
        }

        protected void Wizard1_NextButtonClick(object sender, WizardNavigationEventArgs e)
        {
            // Leaving step 0 is allowed only once the visitor is signed in.
            if (e.CurrentStepIndex == 0)
            {
                e.Cancel = !User.Identity.IsAuthenticated;
                return;
            }
            // On later steps a visitor who is not signed in cannot advance and is returned to step
            // 0.
            if (!User.Identity.IsAuthenticated)
            {
               
                e.Cancel = true;
                Wizard_CheckOut.ActiveStepIndex =0;
                return;
            }
        }
    }
}
