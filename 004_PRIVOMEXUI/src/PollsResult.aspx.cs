/*
 * Shows a poll's results in PollControl with voting switched off, choosing the poll by the qid
 * query value, and adds its options and question as meta keywords.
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
    public partial class PollsResult : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Header.DataBind();
            if (!String.IsNullOrEmpty(Request.QueryString["qid"]))
            {
                int questionId;
                try
                {
                    questionId = int.Parse(Request.QueryString["qid"]);
                }
                catch (Exception)
                {
                    // A non-numeric qid becomes -1 and is still passed to GetPollById; a null
                    // result there ends the load with the control left empty.
                    questionId = -1;
                }

                Pages page = Pages.GetPageById("PollsResult.aspx");
                if (page != null)
                {
                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                    page.IncrementViewCount();
                }
                Pollcontrol1.CanVote = false;

                Polls p = Polls.GetPollById(questionId);
                if (p == null) return;

                // Options are loaded by poll id, and each one carries its TotalVotes for display.
                List<Options> options = Options.GetOptions(questionId);
                foreach (Options item in options)
                    Pollcontrol1.AddPollAnswer(item.PollId, item.Id, item.OptionText, item.TotalVotes);

                if (options.Count > 0)
                {
                    // Same keyword shape as the current-poll page: each option text with a comma,
                    // then the question, e.g. "Yes,No,Q".
                    string keys = options.Aggregate("", (current, item) => current + (item.OptionText + ","));
                    keys += p.QuestionText;
                    Helpers.AddKeywords(Header, keys);
                }
            }
        }
    }
}
