using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;
using PRIVOMEX.BLL.Shops;
using PRIVOMEX.BLL.ShopingCart;

namespace PRIVOMEX.UI
{
    public partial class BrowseProducts : BasePage
    {
        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "لیست محصولات");
        }

        /// <summary>
        /// When a product has a discount, shows the rounded original price and the discounted price
        /// below it.
        /// </summary>
        protected void GridView_Products_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                Literal ltrDiscount = (Literal)row.FindControl("ltrDiscount");
                // A discount of exactly "0" keeps the price as bound; any other text must parse as
                // a byte, 0 to 255.
                if (ltrDiscount.Text != "0")
                {
                    Literal ltrPrice = (Literal)row.FindControl("ltrPrice");
                    Literal ltrDiscountPrice = (Literal)row.FindControl("ltrDiscountPrice");
                    decimal price = decimal.Parse(ltrPrice.Text);
                    byte discount = byte.Parse(ltrDiscount.Text);
                    ltrPrice.Text = string.Format("قیمت : {0} تومان", Math.Round(price));
                    // A percentage discount, e.g. price 120000 with discount 25 gives 120000 -
                    // 30000 = 90000.
                    price -= (price * discount) / 100;
                    ltrDiscountPrice.Text = string.Format("<br/>قیمت با اعمال تخفیف : {0} تومان", Math.Round(price));
                }
            }
        }

        /// <summary>
        /// رخ دادن فرمان افزودن محصول به سبد خرید
        /// </summary>
        protected void GridView_Products_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // افزودن محصول به سبد خرید
            if (e.CommandName == "AddToCart")
            {
                int prdId = int.Parse(e.CommandArgument.ToString());
                Products product = Products.GetProductById(prdId);
                // The profile cart may be null for a new profile, so a fresh cart is created here.
                // The cart is assigned back to the profile after the insert, so that it is saved.
                Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
                if (cart == null)
                {
                    cart = new Cart();
                }
                // Adds one unit at the current price and discount; the price is converted from
                // decimal to double for the cart.
                cart.Insert(product.Id, (double)product.Price, 1, product.ProductName, product.Description,
                    product.Discount);
                HttpContext.Current.Profile["Cart"] = cart;
            }
        }

        #endregion

    }
}
