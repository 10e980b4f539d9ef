/*
 * Contact page whose only code sets the page title through Helpers.InitialaizedPageTitle on each
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI
{
    public class ContactUs : PRIVOMEX.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "تماس با ما");
        }
    }
}
