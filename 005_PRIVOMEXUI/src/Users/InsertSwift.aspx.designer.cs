namespace PRIVOMEX.UI.Users
{
    public partial class InsertSwift
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceSwiftList;
        protected global::System.Web.UI.WebControls.GridView GridView_SwiftList;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListOrders;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOrders;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAccountId;
        protected global::System.Web.UI.WebControls.TextBox TextBoxPrice;
        protected global::System.Web.UI.WebControls.TextBox TextBoxSwiftNumber;
        protected global::System.Web.UI.WebControls.TextBox TextBoxDate;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
    }
}
