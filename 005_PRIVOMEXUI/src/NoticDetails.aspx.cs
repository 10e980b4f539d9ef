/*
 * Shows one notice picked by the n query-string value: its date in Farsi form, its title
 * HTML-encoded, its body HTML-decoded, and a page title built from the notice title. When n is
 * absent or no notice has that id, the literals stay unset and no view is counted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI
{
    public class NoticDetails : PRIVOMEX.BasePage
    {
        protected Literal ltr_Title;
        protected Literal Ltr_Date;
        protected Literal ltr_Content;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Evaluates data-binding expressions in the page head.
            this.Header.DataBind();

            if (!string.IsNullOrEmpty(Request.QueryString["n"]))
            {
                int id = int.Parse(Request.QueryString["n"]);
                Notics notic = Notics.GetNoticById(id);
                if (notic == null)
                    return;
                this.Ltr_Date.Text = Helpers.GetFarsiDate(notic.CreatedDate, false);
                this.ltr_Title.Text = HttpUtility.HtmlEncode(notic.Title);
                this.ltr_Content.Text = Server.HtmlDecode(notic.Body);
                this.Page.Title = string.Format("www.sampleshop.example :: {0} :: شرکت فروشگاه نمونه سهامی خاص ", notic.Title);

                // The view count goes up only after the notice has been found and displayed.
                notic.SetViewCount();
            }
        }
    }
}
