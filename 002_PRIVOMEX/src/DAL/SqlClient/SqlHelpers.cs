using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    /// <summary>
    /// Runs one stored-procedure command on its own connection, opened here and disposed with the
    /// command: the calls the portal's providers share.
    /// </summary>
    internal static class SqlHelpers
    {
        public static SqlCommand NewCommand(string connectionString, string procedure, params SqlParameter[] parameters)
        {
            SqlCommand myCommand = new SqlCommand(procedure, new SqlConnection(connectionString));
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.AddRange(parameters);
            return myCommand;
        }

        /// <summary>
        /// True only when exactly one row was affected.
        /// </summary>
        public static bool ExecuteOneRow(SqlCommand myCommand)
        {
            return ExecuteNonQuery(myCommand) == 1;
        }

        /// <summary>
        /// True when a row was affected. MariaDB counts every row a procedure changes, so making a
        /// poll current counts the poll that loses the flag too.
        /// </summary>
        public static bool ExecuteAffectsRows(SqlCommand myCommand)
        {
            return ExecuteNonQuery(myCommand) > 0;
        }

        /// <summary>
        /// The new id (or -1 for a record that already exists) comes back through idName.
        /// </summary>
        public static int ExecuteInsert(SqlCommand myCommand, string idName)
        {
            myCommand.Parameters.Add(idName, SqlDbType.Int).Direction = ParameterDirection.Output;
            ExecuteNonQuery(myCommand);
            return (int)myCommand.Parameters[idName].Value;
        }

        /// <summary>
        /// Every row mapped; no rows give an empty list.
        /// </summary>
        public static List<T> ReadRows<T>(SqlCommand myCommand, Func<IDataReader, T> map)
        {
            List<T> result = new List<T>();
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                using (IDataReader reader = myCommand.ExecuteReader())
                    while (reader.Read())
                        result.Add(map(reader));
            }
            return result;
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public static T ReadRow<T>(SqlCommand myCommand, Func<IDataReader, T> map) where T : class
        {
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                using (IDataReader reader = myCommand.ExecuteReader(CommandBehavior.SingleRow))
                    return reader.Read() ? map(reader) : null;
            }
        }

        private static int ExecuteNonQuery(SqlCommand myCommand)
        {
            using (myCommand.Connection)
            using (myCommand)
            {
                myCommand.Connection.Open();
                return myCommand.ExecuteNonQuery();
            }
        }
    }
}
