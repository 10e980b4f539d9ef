namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentFAQs
    {
        protected global::System.Web.UI.WebControls.GridView GridView_FAQs;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_FAQs;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Question;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Editor;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Save1;
        protected global::System.Web.UI.WebControls.Button Button_Update;
        protected global::System.Web.UI.WebControls.Button Button_Delete;
        protected global::System.Web.UI.WebControls.Button Button_Redirect;
    }
}
