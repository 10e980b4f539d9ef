// Part of the SQL Server stand-in (see Program.cs): reading and writing TDS packets.
using System;
using System.IO;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Reads the little-endian fields of a TDS message the client sent.
    /// </summary>
    public class TdsReader
    {
        private byte[] _data;
        private int _position;

        public TdsReader(byte[] data, int position)
        {
            _data = data;
            _position = position;
        }

        public int Position
        {
            get { return _position; }
        }

        public bool More
        {
            get { return _position < _data.Length; }
        }

        public byte Byte()
        {
            return _data[_position++];
        }

        public byte[] Bytes(int count)
        {
            byte[] result = new byte[count];
            Array.Copy(_data, _position, result, 0, count);
            _position += count;
            return result;
        }

        public ushort UShort()
        {
            _position += 2;
            return BitConverter.ToUInt16(_data, _position - 2);
        }

        public int Int()
        {
            _position += 4;
            return BitConverter.ToInt32(_data, _position - 4);
        }

        public long Long()
        {
            _position += 8;
            return BitConverter.ToInt64(_data, _position - 8);
        }

        /// <summary>
        /// A UCS-2 string of the given number of characters.
        /// </summary>
        public string Text(int characters)
        {
            return Encoding.Unicode.GetString(Bytes(characters * 2));
        }

        /// <summary>
        /// Skips the ALL_HEADERS block that opens an RPC or SQL batch request (its first field is its
        /// own length).
        /// </summary>
        public void SkipAllHeaders()
        {
            _position += BitConverter.ToInt32(_data, _position);
        }
    }

    /// <summary>
    /// Builds the token stream of one reply and sends it in packets.
    /// </summary>
    public class TdsWriter
    {
        private MemoryStream _buffer = new MemoryStream();

        public long Length
        {
            get { return _buffer.Length; }
            set { _buffer.SetLength(value); }
        }

        public void Byte(int value)
        {
            _buffer.WriteByte((byte)value);
        }

        public void Bytes(byte[] value)
        {
            _buffer.Write(value, 0, value.Length);
        }

        public void UShort(int value)
        {
            Bytes(BitConverter.GetBytes((ushort)value));
        }

        public void Int(int value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        public void Long(long value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// B_VARCHAR: a byte of length in characters, then UCS-2.
        /// </summary>
        public void ShortText(string value)
        {
            Byte(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// US_VARCHAR: two bytes of length in characters, then UCS-2.
        /// </summary>
        public void LongText(string value)
        {
            UShort(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).
        /// </summary>
        public void Done(int token, int status, int command, long rowCount)
        {
            Byte(token);
            UShort(status);
            UShort(command);
            Long(rowCount);
        }

        /// <summary>
        /// ERROR (0xAA), as SqlClient raises it in a SqlException.
        /// </summary>
        public void Error(int number, string message, string procedure)
        {
            TdsWriter token = new TdsWriter();
            token.Int(number);
            token.Byte(1);   // state
            token.Byte(16);  // class: an error the user can correct
            token.LongText(message);
            token.ShortText("127.0.0.1");
            token.ShortText(procedure);
            token.Int(1);    // line
            Byte(0xAA);
            Token(token);
        }

        /// <summary>
        /// ENVCHANGE (0xE3) with a string value.
        /// </summary>
        public void EnvChange(int type, string newValue, string oldValue)
        {
            TdsWriter token = new TdsWriter();
            token.Byte(type);
            token.ShortText(newValue);
            token.ShortText(oldValue);
            Byte(0xE3);
            Token(token);
        }

        /// <summary>
        /// Writes a token's two-byte length, then its body.
        /// </summary>
        public void Token(TdsWriter body)
        {
            UShort((int)body.Length);
            Bytes(body._buffer.ToArray());
        }

        /// <summary>
        /// Sends the buffer as a tabular-result message, split into packets of at most packetSize bytes.
        /// </summary>
        public void Send(Stream stream, int packetSize)
        {
            byte[] data = _buffer.ToArray();
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < data.Length);
            stream.Flush();
        }
    }
}
