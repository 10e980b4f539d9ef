using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI.UsersProfile
{
    /// <summary>
    /// Master page for the user profile area; it also shrinks the whitespace in the rendered HTML.
    /// </summary>
    public class user : MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected LoginName ln;
        protected LoginStatus ls;
        protected HyperLink HyperLink1;
        protected Literal lbl_PageTitle;
        protected ContentPlaceHolder cph1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header data-binding resolves binding expressions placed in the head.
            Page.Header.DataBind();
        }

        /// <summary>
        /// The whole page is rendered into a buffer first so the regexes can act on the full markup
        /// before any of it is sent.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            using (HtmlTextWriter htmlwriter = new HtmlTextWriter(new StringWriter()))
            {
                base.Render(htmlwriter);
                // Retrieve the html being rendered
                string html = htmlwriter.InnerWriter.ToString();

                // Strip out the white space between tags and the line breaks
                html = Helpers.ShrinkWhitespace(html);

                // Write the final html to the output.
                writer.Write(html.Trim());
            }
        }
    }
}
