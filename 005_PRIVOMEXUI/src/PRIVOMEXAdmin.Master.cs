using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.IO;

public class PRIVOMEXAdmin : System.Web.UI.MasterPage
{
    private static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@">\s+<", RegexOptions.Compiled);
    private static readonly Regex REGEX_LINE_BREAKS = new Regex(@"(?<!//<!\[CDATA\[)\n\s+", RegexOptions.Compiled);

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
            html = REGEX_BETWEEN_TAGS.Replace(html, "> <");
            // A line break followed by indentation is removed, so text inside pre or textarea
            // elements loses its leading whitespace too; the one after a script's //<![CDATA[ stays,
            // or that comment would swallow the script's code.
            html = REGEX_LINE_BREAKS.Replace(html, string.Empty);
            writer.Write(html.Trim());
        }
    }
}
