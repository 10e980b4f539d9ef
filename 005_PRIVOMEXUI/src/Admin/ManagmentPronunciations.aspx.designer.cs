namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPronunciations
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Pronunciations;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Pronunciations;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsActive;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListActions;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
        protected global::System.Web.UI.WebControls.Button Button_Actions;
        protected global::System.Web.UI.WebControls.Button Button_Update;
    }
}
