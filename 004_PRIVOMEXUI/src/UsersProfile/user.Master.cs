namespace PRIVOMEX.UI.UsersProfile
{
    /// <summary>
    /// Master page for member profile pages; it also shrinks the rendered HTML by collapsing
    /// whitespace.
    /// </summary>
    public class user : System.Web.UI.MasterPage
    {
        #region " Html Cleaner "
        private static readonly System.Text.RegularExpressions.Regex REGEX_BETWEEN_TAGS =
            new System.Text.RegularExpressions.Regex(@"(<(pre|textarea|script)\b.*?</\2>)|>\s+(?=<)", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        private static readonly System.Text.RegularExpressions.Regex REGEX_LINE_BREAKS =
            new System.Text.RegularExpressions.Regex(@"(<(pre|textarea|script)\b.*?</\2>)|\n\s+", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        #endregion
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
            using (System.Web.UI.HtmlTextWriter htmlwriter = new System.Web.UI.HtmlTextWriter(new System.IO.StringWriter()))
            {
                // Renders into a buffer so the whole page can be rewritten before anything reaches
                // the response.
                base.Render(htmlwriter);
                string html = htmlwriter.InnerWriter.ToString();
                // Whitespace between tags becomes one space rather than nothing, so inline
                // elements keep a visible gap.
                html = REGEX_BETWEEN_TAGS.Replace(html, m => m.Groups[1].Success ? m.Value : "> ");
                // Turns a newline together with the indentation after it into one space; pre,
                // textarea and script blocks are matched whole and kept as they are.
                html = REGEX_LINE_BREAKS.Replace(html, m => m.Groups[1].Success ? m.Value : " ");
                writer.Write(html.Trim());
            }
        }
    }
}
