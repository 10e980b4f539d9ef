using System;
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
            html = PRIVOMEX.Helpers.ShrinkWhitespace(html);

            // write the modified html to the writer
            writer.Write(html.Trim());
        }
    }
} 
