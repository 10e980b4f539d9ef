namespace PRIVOMEX.UI.UsersProfile
{
    public partial class BrowseVotes
    {
        protected global::System.Web.UI.WebControls.GridView GridView_Votes;
    }
}
