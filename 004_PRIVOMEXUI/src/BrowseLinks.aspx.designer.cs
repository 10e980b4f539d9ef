namespace PRIVOMEX.UI
{
    public partial class BrowseLinks
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.GridView grv_Links;
    }
}
