/*
 * Lists the signed-in member's votes, looked up by the lower-cased user name, and shows a member
 * display name in each row in place of the stored key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;
using PRIVOMEX.BLL.Polls;
using PRIVOMEX.UI;

namespace PRIVOMEX.UI.UsersProfile
{
    public partial class BrowseVotes : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "نظرسنجي ها");
            // The grid is bound on every request, postbacks included.
            GridView_Votes.DataSource = Votes.GetVotes(User.Identity.Name.ToLower());
            GridView_Votes.DataBind();
        }

        protected void GridView_Votes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                Label lblUserName = (Label)row.FindControl("lblUserName");
                if (lblUserName != null)
                {
                    // The label's bound text is used as the member key; a found member replaces it
                    // with their display name, and otherwise the text stays as it is.
                    MemberOnlyName mem = Members.GetMemberOnlyNameById(lblUserName.Text);
                    if (mem != null) lblUserName.Text = mem.Name;
                }
            }
        }
    }
}
