namespace PRIVOMEX.DAL
{
    /// <summary>
    /// One user's vote in a poll, for one of its options.
    /// </summary>
    public class VoteDetails
    {
        public VoteDetails(int voteId, int pollId, int optionId, string userName)
        {
            VoteId = voteId;
            PollId = pollId;
            OptionId = optionId;
            UserName = userName;
        }

        public int VoteId { get; set; }
        public int PollId { get; set; }
        public int OptionId { get; set; }
        public string UserName { get; set; }
    }
}
