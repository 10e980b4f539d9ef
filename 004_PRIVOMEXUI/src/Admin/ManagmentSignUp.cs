/*
 * Creates login accounts through the ASP.NET membership provider and lists them in a grid. Save
 * trims and lower-cases the user name and email, creates the account, adds it to the Engineers
 * role, then clears the Users cache and rebinds the grid. The DeleteRow command removes an account
 * and, when that succeeds, also deletes the member profile found for it.
 */
using System;
using System.Web;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentSignUp : BasePage
    {
        protected System.Web.UI.WebControls.GridView GridView_Users;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceUsers;
        protected System.Web.UI.WebControls.TextBox TextBox_UserName;
        protected System.Web.UI.WebControls.TextBox TextBox_Password;
        protected System.Web.UI.WebControls.TextBox TextBox_Email;
        protected System.Web.UI.WebControls.Label Label_Message;
        protected System.Web.UI.WebControls.Button Button_Save1;

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            // For example, " Admin1 " becomes "admin1", so names differing only in case or spacing
            // map to the same account.
            var user = TextBox_UserName.Text.ToLower().Trim();

            var email = TextBox_Email.Text.ToLower().Trim();

            // Starts as a non-success value, so the catch block only undoes the account when
            // CreateUser actually succeeded.
            var status = System.Web.Security.MembershipCreateStatus.UserRejected;

            try
            {
                // The email is checked first, so an invalid one returns before any account is
                // created.
                if (!Helpers.IsValidEmailAddress(email))
                {
                    Label_Message.Text = "لطفا يک ايميل معتبر وارد کنيد.";

                    return;
                }

                // CreateUser reports failures such as a duplicate name through status rather than
                // by throwing. The else branch shows the name of that status.
                System.Web.Security.Membership.CreateUser(user
                    , TextBox_Password.Text
                    , email, null, null, true, out status);

                if (status == System.Web.Security.MembershipCreateStatus.Success)
                {
                    System.Web.Security.Roles.AddUserToRole(user, "Engineers");

                    Label_Message.Text = "گزينه مورد نظر با موفقيت در نرم افزار ثبت شد.";

                    TextBox_Email.Text = String.Empty;

                    TextBox_Password.Text = String.Empty;

                    TextBox_UserName.Text = String.Empty;

                    // The Users list is cached, so the cache is cleared before the rebind for the
                    // new account to appear.
                    BLL.Members.Users.ClearCache();

                    GridView_Users.DataBind();

                    GridView_Users.SelectedIndex = -1;
                }
                else
                    Label_Message.Text = "گزينه مورد نظر به دليل خطاي زير، در نرم افزار ثبت نشد.<br/>" + status;
            }
            catch (Exception ex)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.<br/>" + ex.Message;

                // If the failure happened after the account was created, the account goes with its
                // roles, as the message says it was not registered.
                if (status == System.Web.Security.MembershipCreateStatus.Success)
                    System.Web.Security.Membership.DeleteUser(user);
            }
        }

        protected void GridView_Users_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            // CommandArgument holds the user name. The member is looked up before the account is
            // removed, and the profile is deleted only when DeleteUser returned true and a member
            // was found.
            if (e.CommandName == "DeleteRow")
            {
                var member = BLL.Members.Members.GetMemberById(e.CommandArgument.ToString());

                if(System.Web.Security.Membership.DeleteUser(e.CommandArgument.ToString()))
                    if(member != null)
                        BLL.Members.Members.Delete(member.Id);

                // The cache is cleared and the grid rebound even when nothing was deleted.
                BLL.Members.Users.ClearCache();

                GridView_Users.DataBind();

                GridView_Users.SelectedIndex = -1;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ثبت نام کاربران نرم افزار");
        }
    }
}
