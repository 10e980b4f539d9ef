// Stand-in for the third-party EccSoft poll control (not available here): the box the portal's poll
// pages fill. It shows the question and the answers with their votes; when voting is allowed, each
// answer gets a radio button and the vote button raises CastVote for the chosen answer. Only the
// members CurrentPoll and PollsResult use.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EccSoft.Web.UI
{
    public delegate void CastVoteEventHandler(int pollId, string answerId, int memberId);

    public class PollControl : CompositeControl
    {
        // pollId, answerId, text, votes of each answer, as the page adds them on every load.
        private readonly List<object[]> _answers = new List<object[]>();
        private Table _table;
        private ImageButton _vote;

        public event CastVoteEventHandler CastVote;

        public bool CanVote { get; set; }

        public string PollQuestion { get; set; }

        public void AddPollAnswer(int pollId, int answerId, string text, int votes)
        {
            _answers.Add(new object[] { pollId, answerId, text, votes });
        }

        private string AnswerField
        {
            get { return UniqueID + IdSeparator + "answer"; }
        }

        /// <summary>
        /// One table; its last row holds the vote button in its only cell (the page restyles it).
        /// </summary>
        protected override void CreateChildControls()
        {
            Controls.Clear();
            _table = new Table();
            _vote = new ImageButton();
            _vote.ID = "vote";
            _vote.AlternateText = "Vote";
            _vote.Click += Vote_Click;
            TableCell cell = new TableCell();
            cell.Controls.Add(_vote);
            TableRow row = new TableRow();
            row.Cells.Add(cell);
            _table.Rows.Add(row);
            Controls.Add(_table);
        }

        /// <summary>
        /// The answers are known only after the page's Load, so their rows go in before the button row now.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            EnsureChildControls();
            if (!string.IsNullOrEmpty(PollQuestion))
                AddRow(0, PollQuestion);
            foreach (object[] answer in _answers)
            {
                string radio = CanVote
                    ? string.Format("<input type=\"radio\" name=\"{0}\" value=\"{1}\" /> ", AnswerField, answer[1])
                    : "";
                AddRow(_table.Rows.Count - 1, string.Format("{0}{1} ({2})", radio, HttpUtility.HtmlEncode((string)answer[2]), answer[3]));
            }
            _table.Rows[_table.Rows.Count - 1].Visible = CanVote && _answers.Count > 0;
            base.OnPreRender(e);
        }

        private void AddRow(int index, string html)
        {
            TableCell cell = new TableCell();
            cell.Text = html;
            TableRow row = new TableRow();
            row.Cells.Add(cell);
            _table.Rows.AddAt(index, row);
        }

        private void Vote_Click(object sender, ImageClickEventArgs e)
        {
            string chosen = Page.Request.Form[AnswerField];
            foreach (object[] answer in _answers)
            {
                // The control keeps no members, so memberId is 0.
                if (CastVote != null && answer[1].ToString() == chosen)
                    CastVote((int)answer[0], chosen, 0);
            }
        }
    }
}
