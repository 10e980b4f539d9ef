/*
 * Implements NoticProvider against SQL Server, using one stored procedure per operation. Each
 * method opens its own connection from the inherited ConnectionString and disposes both the
 * command and the connection before returning. It runs commands through the inherited
 * ExecuteNonQuery, ExecuteReader and ExecuteScalar helpers. Read methods map rows through the base
 * class helpers, and write methods report success only when exactly one row is reported as
 * affected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlNoticProvider : NoticProvider
    {
        /// <summary>
        /// Returns true only if the procedure reports exactly one affected row. A count of 0, more
        /// than 1, or -1 (what SqlClient returns when row counts are suppressed) all give false.
        /// </summary>
        public override bool DeleteNotic(int noticId)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_Delete", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Value = noticId;
                    myConnection.Open();
                    int res = ExecuteNonQuery(myCommand);
                    return res == 1;
                }
            }
        }

        /// <summary>
        /// The whole result set is read into a list inside the using block, so the list is complete
        /// before the connection is closed. An empty result gives an empty list.
        /// </summary>
        public override List<NoticDetails> GetActiveNotics()
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_GetActiveNotics", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myConnection.Open();
                    return GetNoticsCollectionFromReader(ExecuteReader(myCommand));
                }
            }
        }

        /// <summary>
        /// CommandBehavior.SingleRow limits the read to the first row. When no row matches, control
        /// leaves the using blocks and the method returns null, so callers must check for null.
        /// </summary>
        public override NoticDetails GetNoticById(int noticId)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_GetNoticById", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Value = noticId;
                    myConnection.Open();
                    using (IDataReader reader = ExecuteReader(myCommand, CommandBehavior.SingleRow))
                        if (reader.Read())
                            return GetNoticFromReader(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Same flow as GetActiveNotics, but runs Notics_GetNotics instead.
        /// </summary>
        public override List<NoticDetails> GetNotics()
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_GetNotics", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myConnection.Open();
                    return GetNoticsCollectionFromReader(ExecuteReader(myCommand));
                }
            }
        }

        /// <summary>
        /// The unboxing cast requires the procedure's first column of the first row to be an int. A
        /// null result or any other numeric type throws instead of returning a count.
        /// </summary>
        public override int GetNoticsCount()
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_GetNoticsCount", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myConnection.Open();
                    return (int)ExecuteScalar(myCommand);
                }
            }
        }

        /// <summary>
        /// Sends only Title, Body, CreatedDate and IsArchived. Any NoticId or ViewCount already on
        /// the notic object is ignored. The new id comes back through the output parameter.
        /// </summary>
        public override int InsertNotics(NoticDetails notic)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_Insert", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // Declared as output before execution so it can be read back after
                    // ExecuteNonQuery completes.
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Direction = ParameterDirection.Output;
                    // Declared with a size of 255, while Body uses NText with no size limit.
                    myCommand.Parameters.Add("@Title", SqlDbType.NVarChar, 255).Value = notic.Title;
                    myCommand.Parameters.Add("@Body", SqlDbType.NText).Value = notic.Body;
                    myCommand.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = notic.CreatedDate;
                    myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = notic.IsArchived;
                    myConnection.Open();
                    ExecuteNonQuery(myCommand);
                    // Read only after the command has run. It throws if the procedure leaves the
                    // output value as DBNull.
                    return (int)myCommand.Parameters["@NoticId"].Value;
                }
            }
        }

        /// <summary>
        /// Passes only the id, and succeeds only on exactly one affected row, as in DeleteNotic.
        /// </summary>
        public override bool SetArchiveNotic(int noticId)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_SetArchive", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Value = noticId;
                    myConnection.Open();
                    int res = ExecuteNonQuery(myCommand);
                    return res == 1;
                }
            }
        }

        /// <summary>
        /// Sends only the id and no count value. Any change to the view count is made by the
        /// procedure itself, and the method returns true only on exactly one affected row.
        /// </summary>
        public override bool SetViewCount(int noticId)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_SetViewCount", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Value = noticId;
                    myConnection.Open();
                    int res = ExecuteNonQuery(myCommand);
                    return res == 1;
                }
            }
        }

        /// <summary>
        /// Updates Title, Body and IsArchived for the given NoticId. CreatedDate and ViewCount are
        /// not sent, so they are not passed to the procedure.
        /// </summary>
        public override bool UpdateNotic(NoticDetails notic)
        {
            using (SqlConnection myConnection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand myCommand = new SqlCommand("Notics_Update", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@NoticId", SqlDbType.Int).Value = notic.NoticId;
                    myCommand.Parameters.Add("@Title", SqlDbType.NVarChar, 255).Value = notic.Title;
                    myCommand.Parameters.Add("@Body", SqlDbType.NText).Value = notic.Body;
                    myCommand.Parameters.Add("@IsArchived", SqlDbType.Bit).Value = notic.IsArchived;
                    myConnection.Open();
                    int res = ExecuteNonQuery(myCommand);
                    return res == 1;
                }
            }
        }
    }
}
