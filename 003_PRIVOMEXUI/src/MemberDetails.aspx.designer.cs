namespace PRIVOMEX.UI
{
    public partial class MemberDetails
    {
        protected global::System.Web.UI.WebControls.PlaceHolder ShowMessage;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.PlaceHolder ShowInfo;
        protected global::System.Web.UI.WebControls.HyperLink linkGroups;
        protected global::System.Web.UI.WebControls.Image ImagePersonal;
        protected global::System.Web.UI.WebControls.Literal ltrFirstName;
        protected global::System.Web.UI.WebControls.Literal ltrLastName;
        protected global::System.Web.UI.WebControls.Literal ltrGrade;
        protected global::System.Web.UI.WebControls.Literal ltrEmail;
        protected global::System.Web.UI.WebControls.Literal ltrWebSite;
        protected global::System.Web.UI.WebControls.Literal ltrTel;
        protected global::System.Web.UI.WebControls.Literal ltrAddress;
        protected global::System.Web.UI.WebControls.Literal ltrStudyingPlace;
        protected global::System.Web.UI.WebControls.Literal ltrDegree;
        protected global::System.Web.UI.WebControls.Literal ltrLicenceId;
        protected global::System.Web.UI.WebControls.Literal ltrOrderId;
        protected global::System.Web.UI.WebControls.Literal ltrSignUpDate;
        protected global::System.Web.UI.WebControls.Literal ltrQuota;
        protected global::System.Web.UI.WebControls.Literal ltrQuotaUsed;
        protected global::System.Web.UI.WebControls.Literal ltrDesription;
    }
}
