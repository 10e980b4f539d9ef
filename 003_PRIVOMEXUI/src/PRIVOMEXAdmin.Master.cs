using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web.Configuration; 

/// <summary>
/// Admin master page that renders the whole page to a string and compacts the whitespace before
/// sending it.
/// </summary>
public class PRIVOMEXAdmin : System.Web.UI.MasterPage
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
        // Binds the head so data-binding expressions in the header are evaluated.
        this.Page.Header.DataBind();
    }



    /// <summary>
    /// The page is buffered in memory first, so nothing reaches the client until the whole render
    /// finishes.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        using (HtmlTextWriter htmlwriter = new HtmlTextWriter(new StringWriter()))
        {
            base.Render(htmlwriter);
            string html = htmlwriter.InnerWriter.ToString();
            // The order matters: whitespace between tags collapses to one space first, then a
            // newline and its indentation become one space. For example ">\n   <" becomes "> <", and
            // "text\n    more" becomes "text more". Pre, textarea and script blocks are left as they are.
            html = PRIVOMEX.Helpers.ShrinkWhitespace(html);
            writer.Write(html.Trim());
        }
    }
}
