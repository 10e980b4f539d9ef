/*
 * Registers a new account with the CreateUserWizard. Once the user exists it is put in the Users
 * role, which Application_Start creates. The continue and finish buttons store the signed-in name
 * in the profile and save it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PRIVOMEX;

namespace PRIVOMEX.UI
{
    public class CreateUser : BasePage
    {
        protected CreateUserWizard CreateUserWizard1;

        protected void CreateUserWizard1_ContinueButtonClick(object sender, EventArgs e)
        {
            HttpContext.Current.Profile["UserName"] = User.Identity.Name;
           
            // The profile is saved explicitly here rather than left to automatic saving.
            HttpContext.Current.Profile.Save();

        }

        protected void CreateUserWizard1_CreatedUser1(object sender, EventArgs e)
        {
            Roles.AddUserToRole(CreateUserWizard1.UserName, "Users");
        }
        protected void CreateUserWizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
        {
            HttpContext.Current.Profile["UserName"] = User.Identity.Name;          
            HttpContext.Current.Profile.Save();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle" ,"ثبت نام در سایت");           
        }        
    }
}
