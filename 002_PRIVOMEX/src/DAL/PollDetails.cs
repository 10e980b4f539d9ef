namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Poll record: a question with its current and archived flags.
    /// </summary>
    public class PollDetails
    {
        public PollDetails(int pollId, string questionText, bool isCurrent, bool isArchived)
        {
            PollId = pollId;
            QuestionText = questionText;
            IsCurrent = isCurrent;
            IsArchived = isArchived;
        }

        public int PollId { get; set; }
        public string QuestionText { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsArchived { get; set; }
    }
}
