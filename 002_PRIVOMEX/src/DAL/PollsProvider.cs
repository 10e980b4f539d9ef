/*
 * Base for the poll store. It reads its connection string and caching settings from the Polls
 * configuration section and builds one shared concrete provider from the configured type name. It
 * also gives subclasses three row mappers: one for polls, one for options and one for votes. Each
 * mapper reads fixed column names, so every procedure feeding one must return those columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Polls, their options and the votes cast in them.
    /// </summary>
    public abstract class PollsProvider : DataAccess
    {
        public PollsProvider()
        {
            ConnectionString = Globals.Settings.Polls.ConnectionString;
            EnableCaching = Globals.Settings.Polls.EnableCaching;
            CacheDuration = Globals.Settings.Polls.CacheDuration;
        }
        private static PollsProvider _instance = null;
        /// <summary>
        /// One shared provider, built on first use from the configured type name.
        /// </summary>
        public static PollsProvider Instance
        {
            get
            {
                // The configured name must resolve through Type.GetType and name a PollsProvider
                // subclass with a public parameterless constructor, or this getter throws.
                if (_instance == null)
                    _instance = (PollsProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Polls.ProviderType));
                return _instance;
            }
        }
        protected virtual PollDetails GetPollFromReader(IDataReader reader)
        {
            // Unboxing casts: PollId must be an int column and both flags bit columns, and none of
            // them may be NULL.
            return new PollDetails((int)reader["PollId"],
                reader["QuestionText"].ToString(),
                (bool)reader["IsCurrent"],
                (bool)reader["IsArchived"]);
        }
        protected virtual OptionDetails GetOptionFromReader(IDataReader reader)
        {
            // Convert.ToInt32 accepts a wider integer type but throws OverflowException above
            // int.MaxValue. It throws InvalidCastException on a NULL count.
            return new OptionDetails((int)reader["OptionId"],
                (int)reader["PollId"],
                reader["OptionText"].ToString(),
                Convert.ToInt32(reader["TotalVotes"])); // a count, bigint in MariaDB
        }
        protected virtual VoteDetails GetVoteFromReader(IDataReader reader)
        {
            // A NULL UserName comes back as an empty string.
            return new VoteDetails((int)reader["VoteId"],
                (int)reader["PollId"],
                (int)reader["OptionId"],
                reader["UserName"].ToString());
        }
        public abstract bool DeletePoll(int pollId);
        public abstract PollDetails GetCurrentPoll();
        public abstract PollDetails GetPollById(int pollId);
        public abstract List<PollDetails> GetPolls(int pageIndex, int pageSize, bool activeOnly);
        public abstract int InsertPoll(PollDetails poll);
        public abstract bool UpdatePoll(PollDetails poll);
        public abstract bool DeleteOption(int optionId);
        public abstract OptionDetails GetOptionById(int optionId);
        public abstract List<OptionDetails> GetOptions(int pollId);
        public abstract int InsertOption(OptionDetails option);
        public abstract bool UpdateOption(OptionDetails option);
        public abstract VoteDetails GetVote(int pollId, string userName);
        public abstract List<VoteDetails> GetVotes(string userName);
        public abstract List<VoteDetails> GetVotes(int pollId);
        public abstract int InsertVote(VoteDetails vote);
    }
}
