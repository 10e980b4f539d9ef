namespace PRIVOMEX.UI
{
    public partial class AnswerDetails
    {
        protected global::System.Web.UI.WebControls.DataList DataListAnswer;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceAnswers;
    }
}
