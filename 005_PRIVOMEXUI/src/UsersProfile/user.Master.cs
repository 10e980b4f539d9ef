using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using PRIVOMEX.BLL.ShopingCart;

namespace PRIVOMEX.UI.UsersProfile
{
    #region Classes

    public partial class user : System.Web.UI.MasterPage
    {
        #region Constant_Fields

        // compiled regex expressions to ensure performance
        static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
        /// <summary>
        /// The first pattern shrinks whitespace between tags to one space; the second turns a
        /// newline together with the indentation after it into one space. Both match pre, textarea
        /// and script blocks whole (the first group) and keep them as they are.
        /// </summary>
        static readonly Regex REGEX_LINE_BREAKS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|\n\s+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

        #endregion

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
                html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
                html = REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");
                writer.Write(html.Trim());
            }
        }

        #endregion

    }

    #endregion
}
