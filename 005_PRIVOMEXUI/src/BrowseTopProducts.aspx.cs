/*
 * Lists the best-selling products with the same row handling as the newest-products page.
 * Discounted rows show the original price rounded and a second line with the reduced price, and
 * AddToCart puts one unit into the profile's cart.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PRIVOMEX.BLL.Shops;
using PRIVOMEX.BLL.ShopingCart;


namespace PRIVOMEX.UI
{
    public class BrowseTopProducts : BasePage
    {
        protected GridView GridView_Products;
        protected ObjectDataSource ObjectDataSource_Products;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "پرفروش ترین محصولات");
        }

        protected void GridView_Products_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow theRow = e.Row;

            if (theRow.RowType == DataControlRowType.DataRow)
            {
                Literal ltrDiscount = (Literal)theRow.FindControl("ltrDiscount");

                // Any discount text other than "0" is parsed as a byte, so the bound value must be
                // a whole number from 0 to 255.
                if (ltrDiscount.Text != "0")
                {

                    Literal ltrPrice = (Literal)theRow.FindControl("ltrPrice");
                    Literal ltrDiscountPrice = (Literal)theRow.FindControl("ltrDiscountPrice");
                    decimal price = decimal.Parse(ltrPrice.Text);
                    byte discount = byte.Parse(ltrDiscount.Text);
                    ltrPrice.Text = string.Format("قیمت : {0} تومان", System.Math.Round(price));
                    // Reduces by the percentage: 8000 at 25 becomes 8000 - 2000 = 6000. Both
                    // figures are rounded only for display.
                    price -= price * discount / 100;
                    ltrDiscountPrice.Text = string.Format("<br/>قیمت با اعمال تخفیف : {0} تومان", System.Math.Round(price));

                }

            }
        }

        protected void GridView_Products_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddToCart")
            {
                int productId = int.Parse(e.CommandArgument.ToString());
                // The id comes from the row's command argument, and the product is reloaded so the
                // cart gets its current price, name, description and discount.
                Products pro = Products.GetProductById(productId);

                // The cart, new or not, is assigned back to the profile below, so that it is saved.
                Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
                if (cart == null)
                {
                    cart = new Cart();
                }
                cart.Insert(pro.Id, (double)pro.Price, 1, pro.ProductName, pro.Description, pro.Discount);
                HttpContext.Current.Profile["Cart"] = cart;
            }
        }
    }
}
