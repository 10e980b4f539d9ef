/*
 * Lets an admin create application accounts through the membership provider and delete them from a
 * grid, and puts each new account in the Engineers role. User names and emails are lowercased and
 * trimmed before use. The users cache is cleared before every rebind so the grid shows the change.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI.Admin
{
    public partial class ManagmentSignUp : BasePage
    {
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            string strUserName = TextBox_UserName.Text.ToLower().Trim();
            string strEmail = TextBox_Email.Text.ToLower().Trim();

            // Any starting value other than Success works here, because it tells the catch block
            // whether CreateUser had already succeeded when the exception came. A failure during
            // the email check or during creation therefore deletes nothing.
            MembershipCreateStatus status = MembershipCreateStatus.UserRejected;
            try
            {
                if (!Helpers.IsValidEmailAddress(strEmail))
                {
                    Label_Message.Text = "لطفا يک ايميل معتبر وارد کنيد.";
                    return;
                }
                // No password question or answer is passed, and the account is created approved.
                // The password is used exactly as typed, without trimming.
                Membership.CreateUser(strUserName, TextBox_Password.Text, strEmail, null, null, true, out status);
                if (status == MembershipCreateStatus.Success)
                { 
                    Roles.AddUserToRole(strUserName, "Engineers");
                    Label_Message.Text = "گزينه مورد نظر با موفقيت در نرم افزار ثبت شد.";
                    this.TextBox_Email.Text = string.Empty;
                    this.TextBox_Password.Text = string.Empty;
                    this.TextBox_UserName.Text = string.Empty;
                    Users.ClearCache();
                    this.GridView_Users.DataBind();
                    this.GridView_Users.SelectedIndex = -1;
                }
                else
                {
                    // On failure the status enum name, such as DuplicateUserName, is added after
                    // the line break.
                    Label_Message.Text = "گزينه مورد نظر به دليل خطاي زير، در نرم افزار ثبت نشد.<br/>" + status;
                }
            }
            catch (Exception err)
            {
                Label_Message.Text = "گزينه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.<br/>" + err.Message;
                // If the exception came after creation, the membership user goes with its roles,
                // as the message says it was not registered.
                if (status == MembershipCreateStatus.Success)
                    Membership.DeleteUser(strUserName);
            }
        }

        protected void GridView_Users_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "DeleteRow")
            {
                // The command argument is the user name. The member record is read first and
                // deleted only if removing the membership account succeeded. The cache is cleared
                // and the grid rebound whatever the outcome.
                Members m = Members.GetMemberById(e.CommandArgument.ToString());
                if (Membership.DeleteUser(e.CommandArgument.ToString()))
                {
                    if (m != null)
                    {
                        Members.Delete(m.Id);
                    }
                }
                Users.ClearCache();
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
