namespace PRIVOMEX.UI
{
    public partial class MemberGroups
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.ObjectDataSource ods_Groups;
        protected global::System.Web.UI.WebControls.GridView grv_Groups;
    }
}
