namespace PRIVOMEX.UI
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Literal Literal_Board;
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::System.Web.UI.WebControls.Literal ltrlinks;
        protected global::System.Web.UI.WebControls.Literal ltrviewCounts;
    }
}
