/*
 * Reads and writes polls, their options and the votes cast in them through stored procedures. Each
 * public method builds one command with NewCommand, which pairs the procedure name with the
 * provider's connection string. It then adds typed parameters from its arguments or details object
 * and hands the command to one SqlHelpers call: ReadRow or ReadRows with a row mapper for reads,
 * ExecuteAffectsRows for updates and deletes, and ExecuteInsert for inserts. The class holds no
 * fields of its own, so each call stands alone.
 */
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
            // Only the poll id is sent, so removing the poll's options and votes is left to the
            // database side.
            SqlCommand myCommand = NewCommand("Polls_Delete");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return SqlHelpers.ExecuteAffectsRows(myCommand);
        }

        public override PollDetails GetCurrentPoll()
        {
            // Sends no parameters, so which poll counts as current is left to
            // Polls_GetCurrentPoll; InsertPoll and UpdatePoll set it through @IsCurrent.
            return SqlHelpers.ReadRow(NewCommand("Polls_GetCurrentPoll"), GetPollFromReader);
        }

        public override PollDetails GetPollById(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetPollById");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            // Shares GetPollFromReader with GetCurrentPoll and GetPolls, so every poll read here
            // maps rows the same way.
            return SqlHelpers.ReadRow(myCommand, GetPollFromReader);
        }

        /// <summary>
        /// pageIndex counts from 0; with activeOnly only the polls not archived.
        /// </summary>
        public override List<PollDetails> GetPolls(int pageIndex, int pageSize, bool activeOnly)
        {
            SqlCommand myCommand = NewCommand("Polls_GetPolls");
            // The page index goes as is, not as a row offset, so the procedure does the paging:
            // pageIndex 2 with pageSize 10 asks for the third page, rows 21 to 30.
            myCommand.Parameters.Add("@PageIndex", SqlDbType.Int).Value = pageIndex;
            myCommand.Parameters.Add("@PageSize", SqlDbType.Int).Value = pageSize;
            // False asks for archived polls as well.
            myCommand.Parameters.Add("@ActiveOnly", SqlDbType.Bit).Value = activeOnly;
            return SqlHelpers.ReadRows(myCommand, GetPollFromReader);
        }

        /// <summary>
        /// A current poll takes the flag from every other poll. Returns the new id, or -1 when the
        /// question is already asked.
        /// </summary>
        public override int InsertPoll(PollDetails poll)
        {
            SqlCommand myCommand = NewCommand("Polls_Insert");
            // With Size 500, SqlClient cuts a longer question to its first 500 characters before
            // sending it instead of failing.
            myCommand.Parameters.Add("@QuestionText", SqlDbType.NVarChar, 500).Value = poll.QuestionText;
            myCommand.Parameters.Add("@IsCurrent", SqlDbType.Bit).Value = poll.IsCurrent;
            myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = poll.IsArchived;
            // The id parameter is only named here, not added like the others, so supplying and
            // reading it is left to ExecuteInsert.
            return SqlHelpers.ExecuteInsert(myCommand, "@PollId");
        }

        public override bool UpdatePoll(PollDetails poll)
        {
            SqlCommand myCommand = NewCommand("Polls_Update");
            // All four fields go with every update, so a PollDetails holding only the changed
            // field would also send the defaults of the rest, such as false for IsCurrent.
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = poll.PollId;
            myCommand.Parameters.Add("@QuestionText", SqlDbType.NVarChar, 500).Value = poll.QuestionText;
            myCommand.Parameters.Add("@IsCurrent", SqlDbType.Bit).Value = poll.IsCurrent;
            myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = poll.IsArchived;
            return SqlHelpers.ExecuteAffectsRows(myCommand);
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
            return SqlHelpers.ExecuteAffectsRows(myCommand);
        }

        public override OptionDetails GetOptionById(int optionId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetOptionById");
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = optionId;
            return SqlHelpers.ReadRow(myCommand, GetOptionFromReader);
        }

        public override List<OptionDetails> GetOptions(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetOptions");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return SqlHelpers.ReadRows(myCommand, GetOptionFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when the poll already has an option with this text.
        /// </summary>
        public override int InsertOption(OptionDetails option)
        {
            SqlCommand myCommand = NewCommand("Polls_InsertOption");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = option.PollId;
            // Size 255 makes SqlClient cut longer option text to 255 characters.
            myCommand.Parameters.Add("@OptionText", SqlDbType.NVarChar, 255).Value = option.OptionText;
            return SqlHelpers.ExecuteInsert(myCommand, "@OptionId");
        }

        public override bool UpdateOption(OptionDetails option)
        {
            SqlCommand myCommand = NewCommand("Polls_UpdateOption");
            myCommand.Parameters.Add("@OptionId", SqlDbType.Int).Value = option.OptionId;
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = option.PollId;
            myCommand.Parameters.Add("@OptionText", SqlDbType.NVarChar, 255).Value = option.OptionText;
            return SqlHelpers.ExecuteAffectsRows(myCommand);
        }

        #endregion

        #region Votes

        public override VoteDetails GetVote(int pollId, string userName)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVote");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            // Every vote method sends the user name as NVarChar of 256, so a longer name is cut to
            // 256 characters.
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = userName;
            return SqlHelpers.ReadRow(myCommand, GetVoteFromReader);
        }

        public override List<VoteDetails> GetVotes(string userName)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVotesByUserName");
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = userName;
            return SqlHelpers.ReadRows(myCommand, GetVoteFromReader);
        }

        /// <summary>
        /// Same name as the user-name overload; an int argument chooses this one, which reads a
        /// poll's votes.
        /// </summary>
        public override List<VoteDetails> GetVotes(int pollId)
        {
            SqlCommand myCommand = NewCommand("Polls_GetVotesByPollId");
            myCommand.Parameters.Add("@PollId", SqlDbType.Int).Value = pollId;
            return SqlHelpers.ReadRows(myCommand, GetVoteFromReader);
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
            return SqlHelpers.ExecuteInsert(myCommand, "@VoteId");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every public method builds its command here, so all of them use the provider's
        /// ConnectionString.
        /// </summary>
        private SqlCommand NewCommand(string procedure)
        {
            return SqlHelpers.NewCommand(ConnectionString, procedure);
        }

        #endregion
    }
}
