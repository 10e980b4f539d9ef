/*
 * Master page that builds three pieces of HTML on each load and writes them into literals. They
 * are a right-hand menu of product categories, a fixed top menu with a cart link for signed-in
 * members of Users, and a marquee showing a random pronunciation. The Cart property reads and
 * writes the "Cart" profile entry that the product and cart pages also use. Text taken from stored
 * records is HTML-encoded before it goes into the markup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Pronunciations;
using PRIVOMEX.BLL.Shops;
using System.Text;
using PRIVOMEX.BLL.ShopingCart;

namespace PRIVOMEX.UI
{
    public class site : System.Web.UI.MasterPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Literal ltrTopMenu;
        protected Literal ltrPronunciations;
        protected Literal lbl_PageTitle;
        protected ContentPlaceHolder cp;
        protected Literal ltrRightMenu;

        /// <summary>
        /// The getter returns null when the profile holds no cart.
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

        /// <summary>
        /// ایجاد شعرهای متحرک
        /// </summary>
        public string CreateMarquee()
        {
            // Returns null instead of an empty marquee when no pronunciation is found, so the
            // literal renders nothing.
            StringBuilder builder = new StringBuilder();
            builder.Append("<marquee id=\"PrivomexMarq\" scrollamount=\"3\" direction=\"right\" class=\"w_100p\">");
            Pronunciations pronunciations = Pronunciations.GetRandomPronunciation();
            if (pronunciations != null)
                builder.Append(HttpUtility.HtmlEncode(pronunciations.Pronunciation));
            else
                return null;
            builder.Append("</marquee>");
            return builder.ToString();

        }

        /// <summary>
        /// Builds the category menu as list items linking to BrowseProducts.aspx with the category
        /// id in cid. ResolveUrl turns the app-relative path into one that works from pages at any
        /// folder depth. A null list gives null, and an empty list gives an empty string.
        /// </summary>
        public string CreateProductCategoriesList()
        {
            List<ProductCategories> categories = ProductCategories.GetCategories();
            StringBuilder builder = new StringBuilder();
            if (categories == null)
                return null;
            // The opening div and ul, and the closing tags below, are written only when there is at
            // least one category.
            if (categories.Count > 0)
                builder.Append("<div id=\"menuRight\"><ul class=\"menuRight\">");
            foreach (var category in categories)
            {
                string url = ResolveUrl(string.Format("~/BrowseProducts.aspx?cid={0}", category.Id));
                builder.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", url, HttpUtility.HtmlEncode(category.CategoryName)));
            }
            if (categories.Count > 0)
                builder.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");
            return builder.ToString();
        }

        /// <summary>
        /// The fixed links are relative to the current page's folder, unlike the cart link, which
        /// is resolved from the application root.
        /// </summary>
        public string CreateTopMenu()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<div id=\"menu\"><ul class=\"menu\">");
            builder.Append("<li><a href='Default.aspx' class=\"parent\"><span>صفحه اصلی</span></a></li>");
            builder.Append("<li><a href='#' class=\"parent\" ><span>محصولات</span></a>");

            builder.Append("<div><ul>");
            builder.Append("<li><a href='BrowseCategories.aspx' ><span>کاتالوگ محصولات</span></a></li>");
            builder.Append("<li><a href='BrowseNewProducts.aspx' ><span>جدیدترین محصولات</span></a></li>");
            builder.Append("<li><a href='BrowseTopProducts.aspx' ><span>پرفروش ترین محصولات</span></a></li>");
            builder.Append("</ul></div></li>");
            builder.Append("<li><a href='BrowseNotics.aspx' ><span>اعلانات</span></a></li>");
            builder.Append("<li><a href='ContactUs.aspx' ><span>تماس با ما</span></a></li>");
            builder.Append("<li><a href='CreateUser.aspx' ><span>ثبت نام</span></a></li>");
            builder.Append("<li><a href='FAQ.aspx' ><span>سوالات متداول</span></a></li>");
            builder.Append("<li><a href='Login.aspx' ><span>ورود</span></a></li>");
            // The cart count reads Cart.Items directly, so a signed-in member is expected to
            // already have a cart in the profile.
            if (HttpContext.Current.User.IsInRole("Users") && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                string url = ResolveUrl("~/ShowCart.aspx");
                string text = String.Format("سبد خرید ({0})", Cart.Items.Count);
                builder.Append(string.Format("<li><a href='{0}' ><span>{1}</span></a></li>", url, text));
            }
            builder.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");
            return builder.ToString();
        }

        /// <summary>
        /// The three fragments are rebuilt on every request, postbacks included, so they reflect
        /// the current categories and cart size.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Header.DataBind();
            ltrRightMenu.Text = CreateProductCategoriesList();
            ltrTopMenu.Text = CreateTopMenu();
            ltrPronunciations.Text = CreateMarquee();
        }
    }
}
