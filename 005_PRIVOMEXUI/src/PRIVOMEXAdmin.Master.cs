/*
 * Master page for the admin area. It binds the header's data expressions on load and rewrites its
 * whole rendered output before sending it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;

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
        Page.Header.DataBind();
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // The page is rendered into a string first, passed through Helpers.ShrinkWhitespace and
        // trimmed, then written to the real writer.
        using (HtmlTextWriter htmlwriter = new HtmlTextWriter(new StringWriter()))
        {
            base.Render(htmlwriter);
            string html = htmlwriter.InnerWriter.ToString();
            html = PRIVOMEX.Helpers.ShrinkWhitespace(html);
            writer.Write(html.Trim());
        }
    }
}
