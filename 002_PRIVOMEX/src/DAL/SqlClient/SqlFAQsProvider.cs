/*
 * Keeps FAQ entries through stored procedures run by SqlHelpers. Insert and update share
 * AddFAQParameters, so both send the same question and answer fields. Update also sends the id.
 * Reads map rows with the inherited GetFAQFromReader and return null or an empty list when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlFAQsProvider : FAQsProvider
    {
        public override bool DeleteFAQ(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "FAQs_Delete");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            // True only when exactly one row was deleted, so an unknown id gives false.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        public override FAQDetails GetFAQById(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "FAQs_GetFAQById");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            return SqlHelpers.ReadRow(myCommand, GetFAQFromReader);
        }

        public override List<FAQDetails> GetFAQs()
        {
            return SqlHelpers.ReadRows(SqlHelpers.NewCommand(ConnectionString, "FAQs_GetFAQs"), GetFAQFromReader);
        }

        /// <summary>
        /// With noReply the questions not answered yet, else the answered ones.
        /// </summary>
        public override List<FAQDetails> GetFAQs(bool noReply)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "FAQs_GetFAQsByReply");
            myCommand.Parameters.Add("@NoReply", SqlDbType.Bit).Value = noReply;
            return SqlHelpers.ReadRows(myCommand, GetFAQFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when the question is already asked.
        /// </summary>
        public override int InsertFAQ(FAQDetails faq)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "FAQs_Insert");
            // @Id is not added here, because ExecuteInsert adds it itself as the output parameter.
            AddFAQParameters(myCommand, faq);
            return SqlHelpers.ExecuteInsert(myCommand, "@Id");
        }

        public override bool UpdateFAQ(FAQDetails faq)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "FAQs_Update");
            // Parameters bind by name, so adding @Id before the shared ones does not matter to the
            // procedure.
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = faq.Id;
            AddFAQParameters(myCommand, faq);
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        /// <summary>
        /// A question asked by a visitor comes without an answer, sent as NULL.
        /// </summary>
        private static void AddFAQParameters(SqlCommand myCommand, FAQDetails faq)
        {
            myCommand.Parameters.Add("@Question", SqlDbType.NText).Value = faq.Question;
            // The object cast lets ?? combine a string with DBNull.Value. Question gets no such
            // cast, so a null question goes as not supplied.
            myCommand.Parameters.Add("@Answer", SqlDbType.NText).Value = (object)faq.Answer ?? DBNull.Value;
        }
    }
}
