namespace PRIVOMEX.UI
{
    public partial class ShowBuyStatus
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceBuyList;
        protected global::System.Web.UI.WebControls.GridView GridView_BuyList;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        protected global::System.Web.UI.WebControls.GridView GridView_BuyDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOrderDetails;
    }
}
