namespace PRIVOMEX.UI.UsersProfile
{
    public partial class ManagmentMemberships
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGroups;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceGroups;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFirstName;
        protected global::System.Web.UI.WebControls.TextBox TextBoxLastName;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGrade;
        protected global::System.Web.UI.WebControls.TextBox TextBoxEmail;
        protected global::System.Web.UI.WebControls.TextBox TextBoxWebSite;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTel;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAddress;
        protected global::System.Web.UI.WebControls.TextBox TextBoxStudyPlace;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListDegrees;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceDegrees;
        protected global::System.Web.UI.WebControls.TextBox TextBoxLicenceId;
        protected global::System.Web.UI.WebControls.TextBox TextBoxOrderId;
        protected global::System.Web.UI.WebControls.TextBox TextBoxSignUpDate;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadImage;
        protected global::System.Web.UI.WebControls.Image ImagePersonal;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Editor;
        protected global::System.Web.UI.WebControls.Label Label_Message;
        protected global::System.Web.UI.WebControls.Literal ltr_Id;
        protected global::System.Web.UI.WebControls.Button Button_Update;
    }
}
