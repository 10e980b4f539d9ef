/*
 * Shows a poll's question above a grid of its votes. The poll id comes from the PollId query
 * value. As each vote row is bound, the member id in the row's name label is replaced with that
 * member's HTML-encoded name. The grid's rows come from its data source.
 */
using System;

namespace PRIVOMEX.UI.Admin
{
    public class BrowseVotes : BasePage
    {
        protected System.Web.UI.WebControls.Literal ltr_Question;
        protected System.Web.UI.WebControls.GridView GridView_Votes;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource_Votes;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گزينه هاي نظرسنجي");
            // With no PollId the question literal keeps its markup text. A value that is not
            // numeric makes Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(Request.QueryString["PollId"])) return;
            int PollId = Convert.ToInt32(Request.QueryString["PollId"]);
            PRIVOMEX.BLL.Polls.Polls poll = PRIVOMEX.BLL.Polls.Polls.GetPollById(PollId);
            if (poll != null) this.ltr_Question.Text = poll.QuestionText;
        }

        protected void GridView_Votes_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            System.Web.UI.WebControls.GridViewRow row = e.Row;
            if (row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.Label lblName = (System.Web.UI.WebControls.Label)row.FindControl("lblUserName");
                if (lblName != null)
                {
                    // The label is bound to the member id, which is used for the lookup. If no
                    // member is found, the label keeps showing the id.
                    PRIVOMEX.BLL.Members.MemberOnlyName member = PRIVOMEX.BLL.Members.Members.GetMemberOnlyNameById(lblName.Text);
                    if (member != null) lblName.Text = Server.HtmlEncode(member.Name);
                }
            }
        }
    }
}
