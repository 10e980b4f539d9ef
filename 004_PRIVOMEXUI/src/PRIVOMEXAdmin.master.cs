using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Master page for the admin screens; it also shrinks every page's markup by collapsing whitespace
/// before sending it.
/// </summary>
public class PRIVOMEXAdmin : MasterPage
{
    /// <summary>
    /// Whitespace between two tags becomes one space rather than nothing, so inline elements keep
    /// their gap. Pre, textarea and script blocks (the first group) are matched whole and kept.
    /// </summary>
    private static readonly Regex REGEX_BETWEEN_TAGS = new Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
    /// <summary>
    /// A line break plus the indentation after it becomes one space, outside pre, textarea and
    /// script blocks, which are matched whole and kept: a textarea's value, preformatted text and a
    /// script's line comments stay as they are.
    /// </summary>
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
        // Binds data expressions in the head so values written in the head markup are evaluated.
        Page.Header.DataBind();
    }

    /// <summary>
    /// The page is rendered into a buffer first so the whole output can be rewritten in one pass,
    /// then written once to the real writer.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        using (var htmlWriter = new HtmlTextWriter(new System.IO.StringWriter()))
        {
            // let the render method populate the htmlwriter's internal stringbuilder
            base.Render(htmlWriter);

            // grab the htmlwriter's internal stringbuilder from its inner text writer
            var html = htmlWriter.InnerWriter.ToString();
            // do a couple of regex replacements on the grabbed html
            html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
            html = REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");

            // write the modified html to the writer
            writer.Write(html.Trim());
        }
    }
} 
