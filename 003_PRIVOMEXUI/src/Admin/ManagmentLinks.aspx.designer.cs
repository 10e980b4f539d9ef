namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentLinks
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Links;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Links;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Address;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Priority;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsActive;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
        protected global::System.Web.UI.WebControls.Button Button_Update;
        protected global::System.Web.UI.WebControls.Button Button_Delete;
    }
}
