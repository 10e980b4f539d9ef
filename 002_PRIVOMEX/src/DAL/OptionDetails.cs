namespace PRIVOMEX.DAL
{
    /// <summary>
    /// One answer of a poll; TotalVotes is counted from the votes when read and never written.
    /// </summary>
    public class OptionDetails
    {
        public OptionDetails(int optionId, int pollId, string optionText, int totalVotes)
        {
            OptionId = optionId;
            PollId = pollId;
            OptionText = optionText;
            TotalVotes = totalVotes;
        }

        public int OptionId { get; set; }
        public int PollId { get; set; }
        public string OptionText { get; set; }
        public int TotalVotes { get; set; }
    }
}
