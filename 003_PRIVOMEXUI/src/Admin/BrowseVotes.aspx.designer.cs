namespace PRIVOMEX.UI.Admin
{
    public partial class BrowseVotes
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Question;
        protected global::System.Web.UI.WebControls.GridView GridView_Votes;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Votes;
    }
}
