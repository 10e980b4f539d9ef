using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Polls
{
    /// <summary>
    /// Business Logic Layer for votes: one per user and poll, for one of the poll's options.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Votes : BasePolls
    {
        public Votes(int id, int pollId, int optionId, string userName)
        {
            this.Id = id;
            this.PollId = pollId;
            this.OptionId = optionId;
            this.UserName = userName;
        }
        public Votes()
        { }

        public int Id { get; set; }
        public int PollId { get; set; }
        public int OptionId { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// The user's vote in the poll, or null. User names compare without regard to case.
        /// </summary>
        public static Votes GetVote(int pollId, string userName)
        {
            return GetCachedData("Polls_Votes_GetVote_" + pollId + "_" + userName,
                () => GetVoteFromVoteDAL(SiteProvider.Polls.GetVote(pollId, userName)));
        }

        /// <summary>
        /// The user's votes, newest first.
        /// </summary>
        public static List<Votes> GetVotes(string userName)
        {
            return GetCachedData("Polls_Votes_GetVotes_" + userName,
                () => SiteProvider.Polls.GetVotes(userName).ConvertAll<Votes>(GetVoteFromVoteDAL));
        }

        /// <summary>
        /// The votes cast in the poll, newest first.
        /// </summary>
        public static List<Votes> GetVotes(int pollId)
        {
            return GetCachedData("Polls_Votes_GetVotesByPollId_" + pollId,
                () => SiteProvider.Polls.GetVotes(pollId).ConvertAll<Votes>(GetVoteFromVoteDAL));
        }

        /// <summary>
        /// Returns the new id, or -1 when the user has already voted in the poll. The options'
        /// counts follow.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Polls.InsertVote(new VoteDetails(0, this.PollId, this.OptionId, this.UserName));
            PurgeAfter(id > 0, "Polls_Votes");
            PurgeAfter(id > 0, "Polls_Options");
            return id;
        }

        private static Votes GetVoteFromVoteDAL(VoteDetails record)
        {
            if (record != null)
                return new Votes(record.VoteId, record.PollId, record.OptionId, record.UserName);
            else
                return null;
        }
    }
}
