/*
 * Stores contact messages through one stored procedure per operation. Each method builds the
 * command on this provider's connection string, adds typed parameters, and lets SqlHelpers open,
 * run and dispose the command. Deletes and flag changes report success only when exactly one row
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlContactUsProvider : ContactUsProvider
    {
        public override bool DeleteMessage(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "ContactUs_Delete");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            // An unknown id affects no rows, so this returns false rather than throwing.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        public override ContactUsDetails GetMessageById(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "ContactUs_GetMessageById");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            // Returns null when no message has that id.
            return SqlHelpers.ReadRow(myCommand, GetMessageFromReader);
        }

        /// <summary>
        /// Every message, newest first.
        /// </summary>
        public override List<ContactUsDetails> GetMessages()
        {
            return SqlHelpers.ReadRows(SqlHelpers.NewCommand(ConnectionString, "ContactUs_GetMessages"), GetMessageFromReader);
        }

        /// <summary>
        /// Stored unread; returns the new id.
        /// </summary>
        public override int InsertMessage(ContactUsDetails message)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "ContactUs_Insert");
            // The declared size of 256 cuts longer values. A null field is not turned into DBNull
            // here, so the parameter counts as not supplied.
            myCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = message.UserName;
            myCommand.Parameters.Add("@Email", SqlDbType.NVarChar, 256).Value = message.Email;
            myCommand.Parameters.Add("@Subject", SqlDbType.NVarChar, 256).Value = message.Subject;
            myCommand.Parameters.Add("@Body", SqlDbType.NText).Value = message.Body;
            myCommand.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = message.CreatedDate;
            // ExecuteInsert adds @Id as an output and casts it to int, so the procedure must
            // always set it.
            return SqlHelpers.ExecuteInsert(myCommand, "@Id");
        }

        public override bool SetReadMessage(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "ContactUs_SetRead");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            return SqlHelpers.ExecuteOneRow(myCommand);
        }
    }
}
