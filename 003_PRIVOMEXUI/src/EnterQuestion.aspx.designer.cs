namespace PRIVOMEX.UI
{
    public partial class EnterQuestion
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Question;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Button Button_Save;
    }
}
