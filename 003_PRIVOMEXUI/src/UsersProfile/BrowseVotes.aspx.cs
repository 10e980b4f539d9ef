/*
 * Lists the current user's votes. As each row binds, the user name in its lblUserName label is
 * swapped for the member's name when one is found.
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
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI.UsersProfile
{
    public partial class BrowseVotes : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "نظرسنجي ها");
            // load votes
            this.GridView_Votes.DataSource = Votes.GetVotes(this.User.Identity.Name.ToLower());
            this.GridView_Votes.DataBind();
        }

        protected void GridView_Votes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                var lblUserName = (Label)row.FindControl("lblUserName");
                if (lblUserName != null)
                {
                    // When no member matches, the label keeps the user name.
                    MemberOnlyName memberName = Members.GetMemberOnlyNameById(lblUserName.Text);
                    if (memberName != null)
                        lblUserName.Text = memberName.Name;
                }
            }
        }
    }
}
