/*
 * Implements the pronunciation operations against SQL Server, with one stored procedure per
 * operation. Every method follows the same order: create a SqlConnection on the inherited
 * ConnectionString, build a stored-procedure command, add typed parameters, open the connection
 * and run the command through the inherited Execute helpers. The result then becomes a bool, an
 * id, a count or PronunciationDetails objects built by the base class's reader helpers. The using
 * blocks close the command and connection as each method returns, so no connection is shared
 * between calls.
 */
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    /// <summary>
    /// The SQL Server implementation of the PronunciationsProvider
    /// </summary>
    public class SqlPronunciationsProvider : PronunciationsProvider
    {
      #region ABSTRACT METHODS
        
      /// <summary>
      /// Returns true when the inherited ExecuteNonQuery reports at least one affected row; an id
      /// that matches nothing gives 0 and so false.
      /// </summary>
      public override bool DeletePronunciation(int pronunciationId)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_Delete", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@PronunciationId", SqlDbType.Int).Value = pronunciationId;

                  // The command can only run on an open connection; opening it just before
                  // execution keeps it open no longer than the call.
                  connection.Open();
                  int rowsAffected = base.ExecuteNonQuery(command);

                  return rowsAffected >= 1;
              }
          }
      }

      /// <summary>
      /// Sets the active flag for every row in one call; false only means the reported count was 0.
      /// </summary>
      public override bool EnableOrDisabledAllPronunciation(bool isActive)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_EnabledORDisabledAllPronunciation", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = isActive;

                  connection.Open();
                  int rowsAffected = base.ExecuteNonQuery(command);

                  return rowsAffected > 0;
              }
          }
      }

      /// <summary>
      /// Same pattern for a single row: both parameters are required, and the result is true only
      /// when the reported count is above 0.
      /// </summary>
      public override bool EnableOrDisabledPronunciation(int pronunciationId, bool isActive)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_EnabledORDisabledPronunciation", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@PronunciationId", SqlDbType.Int).Value = pronunciationId;
                  command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = isActive;

                  connection.Open();
                  int rowsAffected = base.ExecuteNonQuery(command);

                  return rowsAffected > 0;
              }
          }
      }

      /// <summary>
      /// CommandBehavior.SingleRow asks for at most one row. The result is null when the id matches
      /// nothing; otherwise the row is mapped by GetPronunciationFromDataReader, which casts
      /// PronunciationId to int and IsActive to bool.
      /// </summary>
      public override PronunciationDetails GetPronunciationById(int pronunciationId)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_GetPronunciationById", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@PronunciationId", SqlDbType.Int).Value = pronunciationId;

                  connection.Open();

                  IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                  if (reader.Read())
                      return GetPronunciationFromDataReader(reader);
                  return null;
              }
          }
      }

      /// <summary>
      /// Page index, size and the active filter are passed to the procedure unchanged, so the
      /// procedure decides which rows a page holds.
      /// </summary>
      public override List<PronunciationDetails> GetPronunciations(int pageIndex, int pageSize, bool activeOnly)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_GetPronunciations", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@PageIndex", SqlDbType.Int).Value = pageIndex;
                  command.Parameters.Add("@PageSize", SqlDbType.Int).Value = pageSize;
                  command.Parameters.Add("@ActiveOnly", SqlDbType.Bit).Value = activeOnly;

                  connection.Open();

                  // The reader is fully drained into a list before the using blocks close the
                  // connection. Callers therefore get a complete list, which is empty when no row
                  // comes back.
                  return GetPronunciationCollectionFromDataReader(ExecuteReader(command));
              }
          }
      }

      public override int GetPronunciationsCount()
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_GetPronunciationsCount", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  connection.Open();

                  // The unboxing cast needs the scalar to be an int. A null scalar, such as when
                  // the procedure returns no row, throws instead of yielding 0.
                  return (int)ExecuteScalar(command);
              }
          }
      }

      /// <summary>
      /// Works like GetPronunciationById but sends no parameters, so the procedure alone chooses
      /// the row; the result is null when no row is returned.
      /// </summary>
      public override PronunciationDetails GetRandomPronunciation()
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_GetRandomPronunciation", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  connection.Open();

                  IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                  if (reader.Read())
                      return GetPronunciationFromDataReader(reader);
                  return null;
              }
          }
      }

      public override int InsertPronunciation(PronunciationDetails pronunciation)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_Insert", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  // The new id comes back through an output parameter rather than a result set, so
                  // it can be read only after ExecuteNonQuery has run. The PronunciationId on the
                  // argument is neither sent nor updated.
                  command.Parameters.Add("@PronunciationId", SqlDbType.Int).Direction = ParameterDirection.Output;
                  command.Parameters.Add("@Pronunciation", SqlDbType.NVarChar).Value = pronunciation.Pronunciation;
                  command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = pronunciation.IsActive;
                  
                  connection.Open();
                  ExecuteNonQuery(command);
                  // The unboxing cast throws if the procedure leaves the output parameter unset
                  // (DBNull).
                  return (int)command.Parameters["@PronunciationId"].Value;
              }
          }
      }

      /// <summary>
      /// Targets the row given by pronunciation.PronunciationId and overwrites its text and flag;
      /// the result is false when the reported count is 0.
      /// </summary>
      public override bool UpdatePronunciation(PronunciationDetails pronunciation)
      {
          using (SqlConnection connection = new SqlConnection(ConnectionString))
          {
              using (SqlCommand command = new SqlCommand("PRIVOMEX_Pronunciation_Update", connection))
              {
                  command.CommandType = CommandType.StoredProcedure;

                  command.Parameters.Add("@PronunciationId", SqlDbType.Int).Value = pronunciation.PronunciationId;
                  command.Parameters.Add("@Pronunciation", SqlDbType.NVarChar).Value = pronunciation.Pronunciation;
                  command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = pronunciation.IsActive;

                  connection.Open();
                  int rowsAffected = base.ExecuteNonQuery(command);

                  return rowsAffected > 0;
              }
          }
      }
      #endregion
    }
}
