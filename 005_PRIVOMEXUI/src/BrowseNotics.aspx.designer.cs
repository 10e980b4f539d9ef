namespace PRIVOMEX.UI
{
    public partial class BrowseNotics
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.ObjectDataSource ods_Notics;
        protected global::System.Web.UI.WebControls.GridView grv_Notics;
    }
}
