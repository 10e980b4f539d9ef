using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlPollsProvider : PollsProvider
    {
        #region Polls

        /// <summary>
        /// The poll's options and votes go with it.
        /// </summary>
        public override bool DeletePoll(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_Delete");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return ExecuteAffectsRows(myCommand);
        }

        public override PollDetails GetCurrentPoll()
        {
            return ReadRow(NewCommand("Polls_GetCurrentPoll"), GetPollFromReader);
        }

        public override PollDetails GetPollById(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetPollById");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return ReadRow(myCommand, GetPollFromReader);
        }

        /// <summary>
        /// pageIndex counts from 0; with activeOnly only the polls not archived.
        /// </summary>
        public override List<PollDetails> GetPolls(int pageIndex, int pageSize, bool activeOnly)
        {
            SqlCommand myCommand = NewCommand("Polls_GetPolls");
            myCommand.Parameters.Add("@PageIndex", SqlDbType.Int).Value = pageIndex;
            myCommand.Parameters.Add("@PageSize", SqlDbType.Int).Value = pageSize;
            myCommand.Parameters.Add("@ActiveOnly", SqlDbType.Bit).Value = activeOnly;
            return ReadRows(myCommand, GetPollFromReader);
        }

        /// <summary>
        /// A current poll takes the flag from every other poll. Returns the new id, or -1 when the
        /// question is already asked.
        /// </summary>
        public override int InsertPoll(PollDetails poll)
        {
            SqlCommand myCommand = NewCommand("Polls_Insert");
            myCommand.Parameters.Add("@QuestionText", SqlDbType.NVarChar, 500).Value = poll.QuestionText;
            myCommand.Parameters.Add("@IsCurrent", SqlDbType.Bit).Value = poll.IsCurrent;
            myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = poll.IsArchived;
            return ExecuteInsert(myCommand, "@PollId");
        }

        public override bool UpdatePoll(PollDetails poll)
        {
            SqlCommand myCommand = NewCommand("Polls_Update");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = poll.PollId;
            myCommand.Parameters.Add("@QuestionText", SqlDbType.NVarChar, 500).Value = poll.QuestionText;
            myCommand.Parameters.Add("@IsCurrent", SqlDbType.Bit).Value = poll.IsCurrent;
            myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = poll.IsArchived;
            return ExecuteAffectsRows(myCommand);
        }

        #endregion

        #region Options

        /// <summary>
        /// The votes cast for the option go with it.
        /// </summary>
        public override bool DeleteOption(int optionId)
        {
            SqlCommand myCommand = NewCommand("Polls_DeleteOption");
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = optionId;
            return ExecuteAffectsRows(myCommand);
        }

        public override OptionDetails GetOptionById(int optionId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetOptionById");
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = optionId;
            return ReadRow(myCommand, GetOptionFromReader);
        }

        public override List<OptionDetails> GetOptions(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetOptions");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return ReadRows(myCommand, GetOptionFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when the poll already has an option with this text.
        /// </summary>
        public override int InsertOption(OptionDetails option)
        {
            SqlCommand myCommand = NewCommand("Polls_InsertOption");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = option.PollId;
            myCommand.Parameters.Add("@OptionText", SqlDbType.NVarChar, 255).Value = option.OptionText;
            return ExecuteInsert(myCommand, "@OptionId");
        }

        public override bool UpdateOption(OptionDetails option)
        {
            SqlCommand myCommand = NewCommand("Polls_UpdateOption");
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = option.OptionId;
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = option.PollId;
            myCommand.Parameters.Add("@OptionText", SqlDbType.NVarChar, 255).Value = option.OptionText;
            return ExecuteAffectsRows(myCommand);
        }

        #endregion

        #region Votes

        public override VoteDetails GetVote(int pollId, string userName)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVote");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = userName;
            return ReadRow(myCommand, GetVoteFromReader);
        }

        public override List<VoteDetails> GetVotes(string userName)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVotesByUserName");
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = userName;
            return ReadRows(myCommand, GetVoteFromReader);
        }

        public override List<VoteDetails> GetVotes(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVotesByPollId");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return ReadRows(myCommand, GetVoteFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when the user has already voted in the poll.
        /// </summary>
        public override int InsertVote(VoteDetails vote)
        {
            SqlCommand myCommand = NewCommand("Polls_InsertVote");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = vote.PollId;
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = vote.OptionId;
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = vote.UserName;
            return ExecuteInsert(myCommand, "@VoteId");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A stored-procedure command on a new connection; the methods below open the connection
        /// and dispose both.
        /// </summary>
        private SqlCommand NewCommand(string procedure)
        {
            SqlCommand myCommand = new SqlCommand(procedure, new SqlConnection(ConnectionString));
            myCommand.CommandType = CommandType.StoredProcedure;
            return myCommand;
        }

        /// <summary>
        /// True when a row was affected. MariaDB counts every row a procedure changes, so making a
        /// poll current counts the poll that loses the flag too.
        /// </summary>
        private bool ExecuteAffectsRows(SqlCommand myCommand)
        {
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                return ExecuteNonQuery(myCommand) > 0;
            }
        }

        /// <summary>
        /// The new id comes back through the output parameter idName.
        /// </summary>
        private int ExecuteInsert(SqlCommand myCommand, string idName)
        {
            myCommand.Parameters.Add(idName, SqlDbType.Int).Direction = ParameterDirection.Output;
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                ExecuteNonQuery(myCommand);
                return (int)myCommand.Parameters[idName].Value;
            }
        }

        private List<T> ReadRows<T>(SqlCommand myCommand, Func<IDataReader, T> map)
        {
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                using (IDataReader reader = ExecuteReader(myCommand))
                    return GetCollectionFromReader(reader, map);
            }
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        private T ReadRow<T>(SqlCommand myCommand, Func<IDataReader, T> map) where T : class
        {
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                using (IDataReader reader = ExecuteReader(myCommand, CommandBehavior.SingleRow))
                    return reader.Read() ? map(reader) : null;
            }
        }

        #endregion
    }
}
