namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentPolls
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Polls;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Polls;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Question;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsArchive;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsCurrent;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
        protected global::System.Web.UI.WebControls.Button Button_Update;
    }
}
