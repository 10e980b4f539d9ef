using System;
using System.IO;
using System.Text.RegularExpressions;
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

        private static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex REGEX_LINE_BREAKS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|\n\s+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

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

                // Strip out the white space between tags
                html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
                //Strip the line breaks
                html = REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");

                // Write the final html to the output.
                writer.Write(html.Trim());
            }
        }
    }
}
