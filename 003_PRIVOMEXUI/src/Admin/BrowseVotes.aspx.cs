/*
 * Admin page that lists the votes cast in one poll. On load it reads the poll id from the query
 * string and shows that poll's question. As each grid row is bound, it replaces the member key in
 * the row's user-name label with the member's name, HTML-encoded.
 */
using System;

using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Members;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI.Admin
{
    public partial class BrowseVotes : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گزينه هاي نظرسنجي");
            if (string.IsNullOrEmpty(this.Request.QueryString["PollId"])) return;
            // Convert.ToInt32 throws on a non-numeric PollId; the guard above only stops a missing
            // or empty value.
            int pollId = System.Convert.ToInt32(this.Request.QueryString["PollId"]);
            var poll = Polls.GetPollById(pollId);
            if (poll != null)
            {
                ltr_Question.Text = poll.QuestionText;
            }
        }

        protected void GridView_Votes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                Label lblUserName = (Label)row.FindControl("lblUserName");
                if (lblUserName != null)
                {
                    // The label holds whatever value the data source bound into it, and that text
                    // is used as the lookup key; when no member is found the label keeps the key
                    // as shown.
                    var name = Members.GetMemberOnlyNameById(lblUserName.Text);
                    if (name != null)
                    {
                        lblUserName.Text = Server.HtmlEncode(name.Name);
                    }
                }

            }
        }


        #endregion
    }
}
