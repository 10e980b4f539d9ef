namespace PRIVOMEX.UI
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.Literal ltr_Content;
        protected global::Dravalin.Compnent.Authenticate.SafaLogin sl1;
    }
}
