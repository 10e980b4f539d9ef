using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.IO;

public class PRIVOMEXAdmin : System.Web.UI.MasterPage
{
    private static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
    private static readonly Regex REGEX_LINE_BREAKS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|\n\s+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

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
        Page.Header.DataBind();
    }

    /// <summary>
    /// Renders the page into a buffer, then shrinks whitespace before writing it out.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        using (HtmlTextWriter htmlwriter = new HtmlTextWriter(new StringWriter()))
        {
            base.Render(htmlwriter);
            string html = htmlwriter.InnerWriter.ToString();
            // Whitespace between tags becomes a single space rather than nothing, so gaps between
            // inline elements stay visible.
            html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
            // A line break followed by indentation becomes one space; pre, textarea and script
            // elements are matched whole and left as they are.
            html = REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");
            writer.Write(html.Trim());
        }
    }
}
