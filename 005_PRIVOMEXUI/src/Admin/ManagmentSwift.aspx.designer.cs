namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentSwift
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceSwiftList;
        protected global::System.Web.UI.WebControls.GridView GridView_SwiftList;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        protected global::System.Web.UI.WebControls.GridView GridView_BuyDetails;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOrderDetails;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Delete;
    }
}
