// Part of the SQL Server stand-in (see Program.cs): one client connection: the login and each request, handed to MariaDB.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// One client connection: PRELOGIN, LOGIN7, then RPC requests and SQL batches, each answered
    /// from one MariaDB connection opened on the database the client logged in to.
    /// </summary>
    public class TdsSession
    {
        private TcpClient _client;
        private NetworkStream _stream;
        private string _mariaDb;
        private MySqlConnection _db;
        private int _packetSize = 4096;

        private class Parameter
        {
            public int Ordinal;
            public string Name;
            public bool Output;
            public TdsType Type;
            public object Value;
        }

        public TdsSession(TcpClient client, string mariaDb)
        {
            _client = client;
            _stream = client.GetStream();
            _mariaDb = mariaDb;
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                bool open = true;
                while (open && ReadMessage(out type, out status, out message))
                {
                    TdsWriter reply = new TdsWriter();
                    if (type == 0x12)
                        PreLogin(reply);
                    else if (type == 0x10)
                        open = Login(message, reply);
                    else if (type == 0x06)
                        reply.Done(0xFD, 0x20, 0, 0);  // attention: acknowledged, nothing runs
                    else if ((type == 0x01 || type == 0x03) && _db != null)
                        Request(type == 0x03, status, message, reply);
                    else
                    {
                        reply.Error(50000, "TDS message type " + type + " is not supported", "");
                        reply.Done(0xFD, 2, 0, 0);
                    }
                    reply.Send(_stream, _packetSize);
                }
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                if (_db != null)
                    _db.Dispose();
                _client.Close();
            }
        }

        /// <summary>
        /// Reads the packets of one message up to the one marked end-of-message; the status of the
        /// first packet carries the reset-connection flags.
        /// </summary>
        private bool ReadMessage(out byte type, out byte status, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            status = 0;
            message = null;
            bool first = true;
            do
            {
                if (_stream.ReadAtLeast(header, 8, false) < 8)
                    return false;
                if (first)
                {
                    type = header[0];
                    status = header[1];
                    first = false;
                }
                byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
                if (_stream.ReadAtLeast(data, data.Length, false) < data.Length)
                    return false;
                body.Write(data, 0, data.Length);
            }
            while ((header[1] & 1) == 0);
            message = body.ToArray();
            return true;
        }

        /// <summary>
        /// Answers PRELOGIN: version, encryption not supported, instance matched, no MARS. The
        /// option list holds token, offset and length (big-endian), then the terminator and data.
        /// </summary>
        private static void PreLogin(TdsWriter reply)
        {
            byte[] options = { 0, 1, 2, 4 };  // VERSION, ENCRYPTION, INSTOPT, MARS
            byte[] lengths = { 6, 1, 1, 1 };
            byte[] data = { 11, 0, 0x08, 0x34, 0, 0, 2, 0, 0 };
            int offset = lengths.Length * 5 + 1;
            for (int option = 0; option < lengths.Length; option++)
            {
                reply.Bytes(new byte[] { options[option], (byte)(offset >> 8), (byte)offset, 0, lengths[option] });
                offset += lengths[option];
            }
            reply.Byte(0xFF);
            reply.Bytes(data);
        }

        /// <summary>
        /// Accepts LOGIN7 whatever its user and password, opens MariaDB on its database, and grants
        /// the packet size it asks for.
        /// </summary>
        private bool Login(byte[] message, TdsWriter reply)
        {
            _packetSize = BitConverter.ToInt32(message, 8);
            string database = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), BitConverter.ToUInt16(message, 70) * 2);
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(_mariaDb);
            builder.Database = database;
            try
            {
                _db = new MySqlConnection(builder.ConnectionString);
                _db.Open();
            }
            catch (MySqlException e)
            {
                _db = null;
                reply.Error(4060, "Cannot open database \"" + database + "\": " + e.Message, "");
                reply.Done(0xFD, 2, 0, 0);
                return false;
            }
            reply.EnvChange(1, database, "");
            TdsWriter collation = new TdsWriter();
            collation.Byte(7);
            collation.Byte(5);
            collation.Bytes(TdsType.DefaultCollation);
            collation.Byte(0);
            reply.Byte(0xE3);
            reply.Token(collation);
            reply.EnvChange(2, "us_english", "");
            TdsWriter ack = new TdsWriter();
            ack.Byte(1);                                        // interface: T-SQL
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });   // TDS 7.4
            ack.ShortText("SQL Server stand-in");
            ack.Bytes(new byte[] { 11, 0, 0x08, 0x34 });        // version 11.0.2100
            reply.Byte(0xAD);
            reply.Token(ack);
            reply.EnvChange(4, _packetSize.ToString(), "4096");
            reply.Done(0xFD, 0, 0, 0);
            return true;
        }

        /// <summary>
        /// An RPC request or SQL batch. A client connection taken again from SqlClient's pool asks
        /// for a reset first: the MariaDB connection is then taken anew from MySqlConnector's pool,
        /// which resets its session.
        /// </summary>
        private void Request(bool rpc, byte status, byte[] message, TdsWriter reply)
        {
            if ((status & 0x18) != 0)
            {
                _db.Close();
                _db.Open();
            }
            TdsReader reader = new TdsReader(message, 0);
            reader.SkipAllHeaders();
            if (!rpc)
            {
                Execute(reply, new MySqlCommand(reader.Text((message.Length - reader.Position) / 2), _db), null, new List<Parameter>(), "");
                return;
            }
            int nameLength = reader.UShort();
            if (nameLength == 0xFFFF)
            {
                reply.Error(50000, "Calls by procedure id (sp_executesql...) are not supported", "");
                reply.Done(0xFE, 2, 0, 0);
                return;
            }
            string name = reader.Text(nameLength).Replace("[", "").Replace("]", "");
            string procedure = name.Substring(name.LastIndexOf('.') + 1);
            reader.UShort();  // option flags
            Dictionary<string, Parameter> given = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
            while (reader.More)
            {
                Parameter parameter = new Parameter();
                parameter.Ordinal = given.Count;
                parameter.Name = reader.Text(reader.Byte());
                parameter.Output = (reader.Byte() & 1) != 0;
                parameter.Type = TdsType.Read(reader);
                parameter.Value = parameter.Type.ReadValue(reader);
                given[parameter.Name.TrimStart('@')] = parameter;
            }
            Call(reply, procedure, given);
        }

        /// <summary>
        /// Calls the MariaDB procedure with the parameters in its declared order: inputs as ?, OUT
        /// and INOUT ones through user variables @_p0, @_p1... set first to what the client sent.
        /// Parameters the client left out are NULL.
        /// </summary>
        private void Call(TdsWriter reply, string procedure, Dictionary<string, Parameter> given)
        {
            MySqlCommand command = new MySqlCommand(
                "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE()" +
                " AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", _db);
            command.Parameters.AddWithValue("@name", procedure);
            List<string[]> declared = new List<string[]>();
            using (MySqlDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    declared.Add(new string[] { reader.GetString(0), reader.GetString(1) });

            StringBuilder set = new StringBuilder();
            StringBuilder arguments = new StringBuilder();
            StringBuilder outputs = new StringBuilder();
            List<object> setValues = new List<object>();
            List<object> callValues = new List<object>();
            List<Parameter> returned = new List<Parameter>();
            for (int i = 0; i < declared.Count; i++)
            {
                Parameter parameter;
                given.TryGetValue(declared[i][0], out parameter);
                object value = parameter == null ? DBNull.Value : parameter.Value;
                arguments.Append(i == 0 ? "" : ", ");
                if (declared[i][1] == "IN")
                {
                    arguments.Append("?");
                    callValues.Add(value);
                    continue;
                }
                string variable = "@_p" + i;
                set.Append(set.Length == 0 ? "SET " : ", ").Append(variable).Append(" = ?");
                setValues.Add(value);
                arguments.Append(variable);
                if (parameter != null && parameter.Output)
                {
                    outputs.Append(", ").Append(variable);
                    returned.Add(parameter);
                }
            }
            command = new MySqlCommand((set.Length == 0 ? "" : set + "; ") + "CALL `" + procedure.Replace("`", "``") + "`(" + arguments + ")", _db);
            setValues.AddRange(callValues);
            foreach (object value in setValues)
                command.Parameters.Add(new MySqlParameter { Value = value });
            Execute(reply, command, procedure, returned, outputs.ToString());
        }

        /// <summary>
        /// Runs a command and writes what MariaDB returns: each result set, then for a call its
        /// RETURNSTATUS and output values, then the closing DONEPROC (DONE for a batch) with the rows
        /// affected, or an ERROR in place of what failed.
        /// </summary>
        private void Execute(TdsWriter reply, MySqlCommand command, string procedure, List<Parameter> returned, string outputs)
        {
            bool rpc = procedure != null;
            long mark = reply.Length;
            long count = -1;
            int status = 0;
            try
            {
                bool results = false;
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                            continue;
                        results = true;
                        ReadOnlyCollection<DbColumn> columns = reader.GetColumnSchema();
                        TdsType[] types = new TdsType[columns.Count];
                        reply.Byte(0x81);
                        reply.UShort(columns.Count);
                        for (int i = 0; i < columns.Count; i++)
                        {
                            types[i] = TdsType.ForColumn((MySqlDbColumn)columns[i]);
                            reply.Int(0);     // user type
                            reply.UShort(1);  // flags: nullable
                            types[i].WriteTypeInfo(reply, true);
                            reply.ShortText(columns[i].ColumnName);
                        }
                        long rows = 0;
                        for (; reader.Read(); rows++)
                        {
                            reply.Byte(0xD1);
                            for (int i = 0; i < types.Length; i++)
                                types[i].WriteValue(reply, reader.GetValue(i), true);
                        }
                        reply.Done(rpc ? 0xFF : 0xFD, 0x11, 0xC1, rows);
                        mark = reply.Length;
                    }
                    while (reader.NextResult());
                }
                // ROW_COUNT() tells the rows the command affected (after a CALL, the rows that all of the
                // procedure's statements changed, added up). A
                // command that returned rows and affected none reports no count, so that, as with
                // SQL Server, ExecuteNonQuery returns -1 for it.
                command = new MySqlCommand("SELECT ROW_COUNT()" + outputs, _db);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    count = reader.GetInt64(0);
                    if (count == 0 && results)
                        count = -1;
                    if (rpc)
                    {
                        reply.Byte(0x79);
                        reply.Int(0);
                    }
                    for (int i = 0; i < returned.Count; i++)
                        ReturnValue(reply, returned[i], reader.GetValue(i + 1));
                }
            }
            catch (Exception e)
            {
                MySqlException error = e as MySqlException;
                reply.Length = mark;
                reply.Error(error == null ? 50000 : error.Number, e.Message, procedure ?? "");
                status = 2;
                count = -1;
            }
            reply.Done(rpc ? 0xFE : 0xFD, status | (count < 0 ? 0 : 0x10), 0xE0, Math.Max(count, 0));
        }

        /// <summary>
        /// RETURNVALUE: an output parameter's value, in the type the client declared it with.
        /// </summary>
        private static void ReturnValue(TdsWriter reply, Parameter parameter, object value)
        {
            reply.Byte(0xAC);
            reply.UShort(parameter.Ordinal);
            reply.ShortText(parameter.Name);
            reply.Byte(1);     // an output parameter
            reply.Int(0);      // user type
            reply.UShort(1);   // flags: nullable
            parameter.Type.WriteTypeInfo(reply, false);
            parameter.Type.WriteValue(reply, value, false);
        }
    }
}
