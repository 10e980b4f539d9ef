/*
 * Sets the page title and, when the mid query value is present, marks that contact message as
 * read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.ContactUs;

namespace PRIVOMEX.UI.Admin
{
    public partial class MessageDetails : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "نمايش پيام");

            // Without mid, the page only sets its title.
            if (!string.IsNullOrEmpty(Request.QueryString["mid"]))
            {
                int messageId = int.Parse(Request.QueryString["mid"]);
                PRIVOMEX.BLL.ContactUs.ContactUs.SetReadMessage(messageId);
            }
        }
    }
}
