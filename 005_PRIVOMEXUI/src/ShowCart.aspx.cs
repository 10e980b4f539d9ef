/*
 * Shows the visitor's cart through the ShoppingCart user control, with a checkout hyperlink; the
 * code behind only sets the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PRIVOMEX.UI
{
    public class ShowCart : BasePage
    {
        protected global::ShoppingCart ShoppingCart1;
        protected HyperLink HyperLink_CheckOut;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "کارت خرید");
        }
    }
}
