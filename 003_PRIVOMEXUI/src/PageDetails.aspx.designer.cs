namespace PRIVOMEX.UI
{
    public partial class PageDetails
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
    }
}
