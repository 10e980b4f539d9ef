namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentManagingCouncil
    {
        protected global::System.Web.UI.WebControls.GridView GridView_ManagingCouncil;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_ManagingCouncil;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Start;
        protected global::System.Web.UI.WebControls.TextBox TextBox_End;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Editor;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsCurrent;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
        protected global::System.Web.UI.WebControls.Button Button_Update;
    }
}
