/*
 * Master page for the user profile area. It data-binds the page header on load. When rendering, it
 * passes the whole output through Helpers.ShrinkWhitespace and trims it before writing it out.
 */
namespace PRIVOMEX.UI.UsersProfile
{
    public class user : System.Web.UI.MasterPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LoginName ln;
        protected System.Web.UI.WebControls.LoginStatus ls;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.Literal lbl_PageTitle;
        protected System.Web.UI.WebControls.ContentPlaceHolder cph1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.Page.Header.DataBind();
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The page is rendered into a string first, so nothing reaches the client until
            // rendering has finished. The shrunk markup is then trimmed at both ends and written
            // to the real writer.
            using (System.Web.UI.HtmlTextWriter htmlwriter = new System.Web.UI.HtmlTextWriter(new System.IO.StringWriter()))
            {
                base.Render(htmlwriter);
                string html = htmlwriter.InnerWriter.ToString();
                html = Helpers.ShrinkWhitespace(html);
                writer.Write(html.Trim());
            }
        }
    }
}
