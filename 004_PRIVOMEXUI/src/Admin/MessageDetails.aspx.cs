/*
 * Admin page for a single contact message; when the mid query value is present, that message is
 * marked as read on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.ContactUs;

namespace PRIVOMEX.UI.Admin
{
    public partial class MessageDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "نمايش پيام");
            if (!String.IsNullOrEmpty(Request.QueryString["mid"]))
            {
                int messageId = int.Parse(Request.QueryString["mid"]);
                PRIVOMEX.BLL.ContactUs.ContactUs.SetReadMessage(messageId);
            }
        }
    }
}
