namespace PRIVOMEX.UI
{
    public partial class FAQ
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.ObjectDataSource ods_FAQs;
        protected global::System.Web.UI.WebControls.GridView GridView_FAQs;
    }
}
