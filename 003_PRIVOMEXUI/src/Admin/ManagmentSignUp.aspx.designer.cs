namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentSignUp
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Users;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceUsers;
        protected global::System.Web.UI.WebControls.TextBox TextBox_UserName;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Password;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
    }
}
