namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentNotic
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Notics;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Notics;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Title;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea Editor;

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxArchived;

        protected global::System.Web.UI.WebControls.Label Label_Message;

        protected global::System.Web.UI.WebControls.Literal ltr_Id;

        protected global::System.Web.UI.WebControls.Button Button_Save1;

        protected global::System.Web.UI.WebControls.Button Button_Update;

        protected global::System.Web.UI.WebControls.Button Button_Delete;
    }
}
