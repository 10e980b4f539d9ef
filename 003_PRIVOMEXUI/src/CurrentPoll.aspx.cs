/*
 * Shows the current poll and records a signed-in member's vote. Page_Load fills Pollcontrol1 with
 * the question and one answer per option with its vote total, or hides the control with a message
 * when there is no poll or no option list. It then restyles the control's last cell and its vote
 * button. Pollcontrol1_CastVote checks that the user is signed in and has not yet voted in the
 * current poll, stores the vote under the user name, and on success redirects to that poll's
 * results page.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI
{
    public partial class CurrentPoll : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {

            // Voting is enabled first; whether the control is shown at all is decided further
            // down.
            this.Pollcontrol1.CanVote = true;
            Pages page = Pages.GetPageById("Polls.aspx");
            if (page != null)
            {
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                page.IncrementViewCount();
            }
            var poll = Polls.GetCurrentPoll();
            if (poll != null)
            {
                // The question is wrapped in bold tags and handed to the control as markup.
                this.Pollcontrol1.PollQuestion = "<b>" + poll.QuestionText + "</b>";
                var options = poll.Options;
                if (options != null)
                {

                    foreach (Options item in options)
                    {
                        Pollcontrol1.AddPollAnswer(item.PollId, item.Id, item.OptionText, item.TotalVotes);
                    }
                    if (options.Count > 0)
                    {
                        // Option texts are joined with trailing commas and the question is
                        // appended, so options "Yes" and "No" with question Q give "Yes,No,Q".
                        var keys = options.Aggregate("", (current, item) => current + (item.OptionText + ","));
                        keys += poll.QuestionText;
                        Helpers.AddKeywords(Header, keys);
                    }
                }
                else
                {
                    Label_Message.Text = "تاکنون گزينه اي براي نظر سنجي ثبت نشده است";
                    this.Pollcontrol1.Visible = false;
                }
            }
            else
            {
                this.Label_Message.Text = "تاکنون هيچ نظر سنجي در سايت ثبت نشده است";
                this.Pollcontrol1.Visible = false;
            }

            // Reaches into the control's own child tree: the last child of its first child, then
            // that child's first control, taken as the cell that holds the vote button. This runs
            // even when the control was hidden above.
            TableCell tc = (TableCell)Pollcontrol1.Controls[0].Controls[Pollcontrol1.Controls[0].Controls.Count - 1].Controls[0];
            if (tc == null) return;
            tc.BorderWidth = 0;
            tc.Attributes.Add("Style", "text-align:center");
            ImageButton imageButton = null;
            if (tc.Controls.Count > 0)
                imageButton = (ImageButton)tc.Controls[0];
            if (imageButton == null)
                return;
            imageButton.ValidationGroup = "3214";
            imageButton.ImageUrl = "~/Images/PollImage/CastVote.jpg";
        }

        /// <summary>
        /// The poll and voter are read again on the server: the current poll comes from
        /// Polls.GetCurrentPoll and the voter from User.Identity.Name.
        /// </summary>
        protected void Pollcontrol1_CastVote(int pollId, string answerId, int memberId)
        {

            if (!User.Identity.IsAuthenticated)
            {
                this.Label_Message.Text = "براي شرکت در نظر سنجي بايد عضو سايت باشيد";
                return;
            }

            var currentPoll = Polls.GetCurrentPoll();
            if (currentPoll != null)
            {
                // One vote per user per poll: any existing vote for this user name stops the
                // insert.
                var vote = Votes.GetVote(currentPoll.Id, User.Identity.Name);
                if (vote != null)
                {
                    this.Label_Message.Text = "کاربر گرامي شما قبلا به اين نظر سنجي راي داده ايد";
                    return;
                }
                // Convert.ToInt32 throws if answerId is not numeric.
                Votes myVote = new Votes
                                   {
                                       OptionId = Convert.ToInt32(answerId),
                                       PollId = currentPoll.Id,
                                       UserName = User.Identity.Name
                                   };
                if (myVote.Insert() > 0)
                {
                    // On success the browser goes to the results page, with the poll id as a path
                    // segment; poll 7 gives ~/7/PollsResult.aspx.
                    Response.Redirect(string.Format("~/{0}/PollsResult.aspx", currentPoll.Id));
                }
                else
                {
                    Label_Message.Text = "کاربر گرامي نظر شما در سايت ثبت نشد.";
                }
            }
        }


        #endregion
    }
}
