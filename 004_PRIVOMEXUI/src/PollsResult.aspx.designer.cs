namespace PRIVOMEX.UI
{
    public partial class PollsResult
    {
        protected global::EccSoft.Web.UI.PollControl Pollcontrol1;
    }
}
