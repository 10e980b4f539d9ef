namespace PRIVOMEX.UI.Admin
{
    public partial class InsertCash
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceCashList;
        protected global::System.Web.UI.WebControls.GridView GridView_CashList;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListOrders;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Orders;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
    }
}
