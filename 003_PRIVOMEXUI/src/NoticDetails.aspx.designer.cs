namespace PRIVOMEX.UI
{
    public partial class NoticDetails
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Title;
        protected global::System.Web.UI.WebControls.Literal Ltr_Date;
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
    }
}
