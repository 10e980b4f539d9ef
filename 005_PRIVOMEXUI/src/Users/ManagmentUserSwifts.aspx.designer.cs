namespace PRIVOMEX.UI.Users
{
    public partial class ManagmentUserSwifts
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceSwiftList;
        protected global::System.Web.UI.WebControls.GridView GridView_SwiftList;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        protected global::System.Web.UI.WebControls.GridView GridView_BuyDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOrderDetails;
    }
}
