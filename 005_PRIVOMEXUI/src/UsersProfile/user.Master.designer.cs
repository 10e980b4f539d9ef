namespace PRIVOMEX.UI.UsersProfile
{
    public partial class user
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LoginName ln;
        protected global::System.Web.UI.WebControls.LoginStatus ls;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink linkShoppingCart;
        protected global::System.Web.UI.WebControls.Literal lbl_PageTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cph1;
    }
}
