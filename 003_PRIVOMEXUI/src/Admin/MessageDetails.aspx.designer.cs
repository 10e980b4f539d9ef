namespace PRIVOMEX.UI.Admin
{
    public partial class MessageDetails
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource od_Message;

        protected global::System.Web.UI.WebControls.FormView fv_Message;
    }
}
