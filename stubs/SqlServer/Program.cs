// Stand-in for SQL Server, which cannot be had here: a small TDS listener on 127.0.0.1 that the
// sites' own SqlClient (Mono's System.Data.SqlClient) connects to unchanged. It hands each
// stored-procedure call to the MariaDB procedure of the same name (parameters by name, without the
// '@') through MySqlConnector, and returns what MariaDB returns: the result sets, the rows affected,
// the output parameters, and errors as SQL errors. A plain SQL batch is passed on as it is. The
// database is the one the client logs in to (the connection string's Initial Catalog). It holds no
// answers of its own: its only SQL reads a procedure's parameter list and its output values.
//
// Settings, from environment variables (defaults in brackets):
//   SQLSERVER_PORT     port to listen on, on 127.0.0.1 [1433]
//   MARIADB_HOST       MariaDB's address [127.0.0.1]
//   MARIADB_PORT       MariaDB's port [3306]
//   MARIADB_USER       MariaDB user [privomex]
//   MARIADB_PASSWORD   its password [privomex]
// The client's own user and password are not checked.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MySqlConnector;

namespace SqlServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            MySqlConnectionStringBuilder mariaDb = new MySqlConnectionStringBuilder();
            mariaDb.Server = Setting("MARIADB_HOST", "127.0.0.1");
            mariaDb.Port = uint.Parse(Setting("MARIADB_PORT", "3306"));
            mariaDb.UserID = Setting("MARIADB_USER", "privomex");
            mariaDb.Password = Setting("MARIADB_PASSWORD", "privomex");
            mariaDb.AllowUserVariables = true;  // the @_p variables that carry output parameters
            int port = int.Parse(Setting("SQLSERVER_PORT", "1433"));

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:{0}, MariaDB at {1}:{2}", port, mariaDb.Server, mariaDb.Port);
            while (true)
            {
                TdsSession session = new TdsSession(listener.AcceptTcpClient(), mariaDb.ConnectionString);
                Thread thread = new Thread(session.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static string Setting(string name, string defaultValue)
        {
            return Environment.GetEnvironmentVariable(name) ?? defaultValue;
        }
    }
}
