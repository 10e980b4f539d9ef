namespace PRIVOMEX.UI
{
    public partial class CurrentPoll
    {
        protected global::EccSoft.Web.UI.PollControl Pollcontrol1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink_Archive;
        protected global::System.Web.UI.WebControls.Label Label_Message;
    }
}
