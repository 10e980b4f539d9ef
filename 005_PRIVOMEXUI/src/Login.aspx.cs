/*
 * Login page that hosts the SafaLogin control sl1. Its code only sets the page title on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dravalin.Compnent.Authenticate;

namespace PRIVOMEX.UI
{
    public class Login : PRIVOMEX.BasePage
    {
        protected Literal ltr_Content;
        protected SafaLogin sl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ورود به سایت");
        }
    }
}
