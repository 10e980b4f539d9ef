using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.ShopingCart;

namespace PRIVOMEX.UI.UsersProfile
{
    #region Classes

    public partial class user : System.Web.UI.MasterPage
    {
        #region Properties

        /// <summary>
        /// The shopping cart is kept in the profile's "Cart" property, so it lasts across requests.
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

        #endregion

        #region Page_Events

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Header.DataBind();
            // This assumes the profile cart is not null; a missing cart throws while the page
            // loads.
            linkShoppingCart.Text = String.Format("سبد خرید ({0})", Cart.Items.Count);
        }

        /// <summary>
        /// Renders the page into a buffer, shrinks its whitespace, then writes the result. Content
        /// inside pre, textarea or script elements is left as it is.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            using (HtmlTextWriter htmlwriter = new HtmlTextWriter(new StringWriter()))
            {
                base.Render(htmlwriter);
                string html = htmlwriter.InnerWriter.ToString();
                html = Helpers.ShrinkWhitespace(html);
                writer.Write(html.Trim());
            }
        }

        #endregion

    }

    #endregion
}
