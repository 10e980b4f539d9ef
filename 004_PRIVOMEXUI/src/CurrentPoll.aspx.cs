/*
 * Shows the current poll in PollControl with voting enabled and records one vote per signed-in
 * user. Page_Load fills the control with the question and each option's running total, then
 * restyles the control's submit cell. Pollcontrol1_CastVote checks sign-in and any earlier vote
 * before inserting, then redirects to that poll's results page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Polls;

namespace PRIVOMEX.UI
{
    public partial class CurrentPoll : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Pollcontrol1.CanVote = true;
            Pages page = Pages.GetPageById("Polls.aspx");
            if (page != null)
            {
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                page.IncrementViewCount();
            }
            Polls poll = Polls.GetCurrentPoll();
            if (poll != null)
            {
                // The question text is wrapped in bold tags before it goes into the control.
                Pollcontrol1.PollQuestion = ("<b>" + poll.QuestionText + "</b>");
                List<Options> options = poll.Options;
                if (options != null)
                {
                    foreach (Options item in options)
                        Pollcontrol1.AddPollAnswer(item.PollId, item.Id, item.OptionText, item.TotalVotes);

                    // Keywords are the option texts followed by the question, e.g. options "Yes"
                    // and "No" with question "Q" give "Yes,No,Q".
                    if (options.Count > 0)
                    {
                        string keys = options.Aggregate("", (current, item) => current + (item.OptionText + ","));
                        keys += poll.QuestionText;
                        Helpers.AddKeywords(Header, keys);
                    }

                }
                else
                {
                    Label_Message.Text = "تاکنون گزينه اي براي نظر سنجي ثبت نشده است";
                    Pollcontrol1.Visible = false;
                }
            }
            else
            {
                Label_Message.Text = "تاکنون هيچ نظر سنجي در سايت ثبت نشده است";
                Pollcontrol1.Visible = false;
            }
            // The submit cell is found by position: the first cell of the last row inside the
            // control's first child. This runs even when the control was hidden above.
            TableCell Tsubmit = (TableCell)Pollcontrol1.Controls[0].Controls[Pollcontrol1.Controls[0].Controls.Count - 1].Controls[0];
            if (Tsubmit != null)
            {
                Tsubmit.BorderWidth = 0;
                Tsubmit.Attributes.Add("Style", "text-align:center");
                ImageButton uxImageButton = null;
                if (Tsubmit.Controls.Count > 0) uxImageButton = (ImageButton)Tsubmit.Controls[0];
                if (uxImageButton != null)
                {
                    // A named validation group means only validators in that group run when the
                    // button is clicked.
                    uxImageButton.ValidationGroup = "3214";
                    uxImageButton.ImageUrl = "~/Images/PollImage/CastVote.jpg";
                }
            }
        }
        protected void Pollcontrol1_CastVote(int pollId, string answerId, int memberId)
        {
            if (!User.Identity.IsAuthenticated)
            {
                Label_Message.Text = "براي شرکت در نظر سنجي بايد عضو سايت باشيد";
                return;
            }
            // The vote is recorded against whichever poll is current now, fetched again here.
            Polls p = Polls.GetCurrentPoll();
            if (p != null)
            {
                // An existing vote by this user on this poll ends the handler, so each user votes
                // once per poll.
                Votes vote = Votes.GetVote(p.Id, User.Identity.Name);
                if (vote != null)
                {
                    Label_Message.Text = "کاربر گرامي شما قبلا به اين نظر سنجي راي داده ايد";
                    return;
                }
                Votes v = new Votes();
                v.OptionId = Convert.ToInt32(answerId);
                v.PollId = p.Id;
                v.UserName = User.Identity.Name;
                int result = v.Insert();
                if (result > 0)
                {
                    // On success the browser goes to this poll's results page, e.g. poll 7 goes to
                    // ~/7/PollsResult.aspx.
                    Response.Redirect(string.Format("~/{0}/PollsResult.aspx", p.Id));
                }
                else Label_Message.Text = "کاربر گرامي نظر شما در سايت ثبت نشد.";
            }
        }
    }
}
