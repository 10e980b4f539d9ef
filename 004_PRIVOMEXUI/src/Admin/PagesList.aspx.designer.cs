namespace PRIVOMEX.UI.Admin
{
    public partial class PagesList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button ButtonSelect;
        protected global::System.Web.UI.WebControls.TreeView TreeView_PageList;
    }
}
