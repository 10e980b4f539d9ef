/*
 * Product detail page. A FormView shows one product, and after binding, the handler turns the
 * bound price and discount percentage into a display price and a discounted price. The AddToCart
 * command loads the product by the id in the command argument and adds one unit to the cart kept
 * in the user's profile. The cart is created when the profile has none.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Shops;
using System.Web.Security;
using PRIVOMEX.BLL.ShopingCart;

namespace PRIVOMEX.UI
{
    public class ProductDetails : PRIVOMEX.BasePage
    {
        protected FormView FormViewProduct;
        protected ObjectDataSource ObjectDataSourceProduct;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "جزئیات محصول");
        }
        /// <summary>
        /// Runs only when the FormView has an item. A discount text of "0" leaves the bound price
        /// untouched; otherwise both prices are rounded for display.
        /// </summary>
        protected void FormViewProduct_DataBound(object sender, EventArgs e)
        {
            if (this.FormViewProduct.DataItemCount > 0)
            {
                Literal ltrDiscount = this.FormViewProduct.FindControl("ltrDiscount") as Literal;
                if (ltrDiscount.Text != "0")
                {
                    Literal ltrPrice = this.FormViewProduct.FindControl("ltrPrice") as Literal;
                    Literal ltrDiscountPrice = this.FormViewProduct.FindControl("ltrDiscountPrice") as Literal;

                    decimal price = decimal.Parse(ltrPrice.Text);
                    byte per = byte.Parse(ltrDiscount.Text);
                    ltrPrice.Text = string.Format(" {0} تومان", Math.Round(price));
                    // Example: price 250000 with discount 10 gives 250000 - 25000 = 225000.
                    // Math.Round on a decimal rounds halves to the even integer, so 12.5 shows as
                    // 12. The percentage is parsed as a byte and must be 0 to 255.
                    price -= (price * per) / 100;
                    ltrDiscountPrice.Text = string.Format(" {0} تومان", Math.Round(price));
                }
            }
        }
        protected void FormViewProduct_ItemCommand(object sender, FormViewCommandEventArgs e)
        {

            if (e.CommandName == "AddToCart")
            {
                int productId = int.Parse(e.CommandArgument.ToString());
                Products products = Products.GetProductById(productId);

                // Casting a missing profile entry gives null, which is handled just below.
                Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
                if (cart == null)
                {
                    cart = new Cart();
                }
                // Adds one unit of the product, passing its discount along; the cart is then
                // assigned back to the profile, so that it is saved.
                cart.Insert(products.Id, (double)products.Price, 1, products.ProductName, products.Description, products.Discount);
                HttpContext.Current.Profile["Cart"] = cart;
            }
        }
    }
}
