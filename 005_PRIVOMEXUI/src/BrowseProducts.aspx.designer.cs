namespace PRIVOMEX.UI
{
    public partial class BrowseProducts
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Products;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Products;
    }
}
