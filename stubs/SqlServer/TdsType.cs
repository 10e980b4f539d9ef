// Part of the SQL Server stand-in (see Program.cs): the TDS data types: decoding parameters and encoding columns and values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// A TDS data type as TYPE_INFO carries it, and how its values are read from an RPC request and
    /// written to a row or a RETURNVALUE token. A fixed-length type (INT4, BIT, DATETIME...) is read
    /// as its nullable form (INTN of 4 bytes, BITN, DATETIMN...) with no length before its value.
    /// </summary>
    public class TdsType
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

        // SQL_Latin1_General_CP1_CI_AS. Strings travel as UCS-2; the collation only names the code
        // page of the non-Unicode types.
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        // Fixed-length token -> its nullable token and length (NULLTYPE has no value at all).
        private static readonly Dictionary<byte, byte[]> Fixed = new Dictionary<byte, byte[]>
        {
            { 0x1F, new byte[] { 0x1F, 0 } },  // NULL
            { 0x30, new byte[] { 0x26, 1 } },  // tinyint
            { 0x34, new byte[] { 0x26, 2 } },  // smallint
            { 0x38, new byte[] { 0x26, 4 } },  // int
            { 0x7F, new byte[] { 0x26, 8 } },  // bigint
            { 0x32, new byte[] { 0x68, 1 } },  // bit
            { 0x3A, new byte[] { 0x6F, 4 } },  // smalldatetime
            { 0x3D, new byte[] { 0x6F, 8 } },  // datetime
            { 0x3B, new byte[] { 0x6D, 4 } },  // real
            { 0x3E, new byte[] { 0x6D, 8 } },  // float
            { 0x7A, new byte[] { 0x6E, 4 } },  // smallmoney
            { 0x3C, new byte[] { 0x6E, 8 } },  // money
        };

        // The bytes before a value: 1 (BYTELEN types), 2 (USHORTLEN: the BIG* and N* string and
        // binary types; 0xFFFF as maximum length means a PLP value), 4 (LONGLEN: text, ntext, image).
        private static readonly Dictionary<byte, int> LengthSizes = new Dictionary<byte, int>
        {
            { 0x1F, 1 }, { 0x24, 1 }, { 0x26, 1 }, { 0x68, 1 }, { 0x6D, 1 }, { 0x6E, 1 }, { 0x6F, 1 },
            { 0x37, 1 }, { 0x3F, 1 }, { 0x6A, 1 }, { 0x6C, 1 },
            { 0xA5, 2 }, { 0xAD, 2 }, { 0xA7, 2 }, { 0xAF, 2 }, { 0xE7, 2 }, { 0xEF, 2 },
            { 0x22, 4 }, { 0x23, 4 }, { 0x63, 4 },
        };

        // The TDS type a MariaDB column goes out as, by MySqlConnector's reading of it: BOOLEAN
        // (TINYINT(1)) and BIT(1) as bit, TINYINT UNSIGNED as tinyint, a signed TINYINT as smallint,
        // DECIMAL(19,4) as money, other DECIMALs as decimal, DATE/DATETIME/TIMESTAMP as datetime.
        // Strings of up to 4000 characters go as nvarchar, longer ones (TEXT...) as ntext, and so
        // does any type not listed here; binaries of up to 8000 bytes as varbinary, longer ones
        // (BLOB...) as image.
        private static readonly Dictionary<MySqlDbType, byte[]> Columns = new Dictionary<MySqlDbType, byte[]>
        {
            { MySqlDbType.Bool, new byte[] { 0x68, 1 } },
            { MySqlDbType.Bit, new byte[] { 0x68, 1 } },
            { MySqlDbType.UByte, new byte[] { 0x26, 1 } },
            { MySqlDbType.Byte, new byte[] { 0x26, 2 } },
            { MySqlDbType.Int16, new byte[] { 0x26, 2 } },
            { MySqlDbType.Year, new byte[] { 0x26, 2 } },
            { MySqlDbType.UInt16, new byte[] { 0x26, 4 } },
            { MySqlDbType.Int24, new byte[] { 0x26, 4 } },
            { MySqlDbType.UInt24, new byte[] { 0x26, 4 } },
            { MySqlDbType.Int32, new byte[] { 0x26, 4 } },
            { MySqlDbType.UInt32, new byte[] { 0x26, 8 } },
            { MySqlDbType.Int64, new byte[] { 0x26, 8 } },
            { MySqlDbType.UInt64, new byte[] { 0x26, 8 } },
            { MySqlDbType.Float, new byte[] { 0x6D, 4 } },
            { MySqlDbType.Double, new byte[] { 0x6D, 8 } },
            { MySqlDbType.Decimal, new byte[] { 0x6A, 17 } },
            { MySqlDbType.NewDecimal, new byte[] { 0x6A, 17 } },
            { MySqlDbType.Date, new byte[] { 0x6F, 8 } },
            { MySqlDbType.Newdate, new byte[] { 0x6F, 8 } },
            { MySqlDbType.DateTime, new byte[] { 0x6F, 8 } },
            { MySqlDbType.Timestamp, new byte[] { 0x6F, 8 } },
            { MySqlDbType.Guid, new byte[] { 0x24, 16 } },
            { MySqlDbType.Binary, new byte[] { 0xA5, 0 } },
            { MySqlDbType.VarBinary, new byte[] { 0xA5, 0 } },
            { MySqlDbType.TinyBlob, new byte[] { 0xA5, 0 } },
            { MySqlDbType.Blob, new byte[] { 0xA5, 0 } },
            { MySqlDbType.MediumBlob, new byte[] { 0xA5, 0 } },
            { MySqlDbType.LongBlob, new byte[] { 0xA5, 0 } },
        };

        private byte _token;
        private bool _fixed;
        private int _lengthSize;
        private int _maxLength;
        private byte _precision;
        private byte _scale;
        private byte[] _collation = DefaultCollation;

        private TdsType(byte token, int maxLength)
        {
            _token = token;
            _maxLength = maxLength;
            if (!LengthSizes.TryGetValue(token, out _lengthSize))
                throw new NotSupportedException(string.Format("TDS type 0x{0:X2} is not supported", token));
        }

        private bool IsDecimal
        {
            get { return _token == 0x6A || _token == 0x6C || _token == 0x37 || _token == 0x3F; }
        }

        private bool IsText
        {
            get { return _token == 0xE7 || _token == 0xEF || _token == 0x63; }
        }

        private bool IsAnsiText
        {
            get { return _token == 0xA7 || _token == 0xAF || _token == 0x23; }
        }

        /// <summary>
        /// The type a result column of MariaDB is sent as (see Columns).
        /// </summary>
        public static TdsType ForColumn(MySqlDbColumn column)
        {
            byte[] map;
            if (!Columns.TryGetValue(column.ProviderType, out map))
                map = new byte[] { 0xE7, 0 };
            TdsType type = new TdsType(map[0], map[1]);
            int size = Math.Max(1, column.ColumnSize ?? 1);
            if (type.IsDecimal)
            {
                type._precision = (byte)Math.Min(38, column.NumericPrecision ?? 18);
                type._scale = (byte)Math.Min(type._precision, column.NumericScale ?? 0);
                if (type._precision == 19 && type._scale == 4)
                    type = new TdsType(0x6E, 8);
            }
            else if (type._token == 0xE7)
                type = size > 4000 ? new TdsType(0x63, int.MaxValue) : new TdsType(0xE7, size * 2);
            else if (type._token == 0xA5)
                type = size > 8000 ? new TdsType(0x22, int.MaxValue) : new TdsType(0xA5, size);
            return type;
        }

        /// <summary>
        /// Reads a TYPE_INFO of an RPC parameter.
        /// </summary>
        public static TdsType Read(TdsReader reader)
        {
            byte token = reader.Byte();
            byte[] fixedForm;
            if (Fixed.TryGetValue(token, out fixedForm))
            {
                TdsType fixedType = new TdsType(fixedForm[0], fixedForm[1]);
                fixedType._fixed = true;
                return fixedType;
            }
            TdsType type = new TdsType(token, 0);
            type._maxLength = type._lengthSize == 1 ? reader.Byte() : type._lengthSize == 2 ? reader.UShort() : reader.Int();
            if (type.IsDecimal)
            {
                type._precision = reader.Byte();
                type._scale = reader.Byte();
            }
            if (type.IsText || type.IsAnsiText)
                type._collation = reader.Bytes(5);
            return type;
        }

        /// <summary>
        /// Writes the TYPE_INFO; in COLMETADATA a text, ntext or image column also names its table
        /// (here with no parts).
        /// </summary>
        public void WriteTypeInfo(TdsWriter writer, bool column)
        {
            writer.Byte(_token);
            if (_lengthSize == 1)
                writer.Byte(_maxLength);
            else if (_lengthSize == 2)
                writer.UShort(_maxLength);
            else
                writer.Int(_maxLength);
            if (IsDecimal)
            {
                writer.Byte(_precision);
                writer.Byte(_scale);
            }
            if (IsText || IsAnsiText)
                writer.Bytes(_collation);
            if (column && _lengthSize == 4)
                writer.Byte(0);
        }

        /// <summary>
        /// Reads a parameter value (DBNull for NULL).
        /// </summary>
        public object ReadValue(TdsReader reader)
        {
            int length;
            if (_fixed)
                length = _maxLength;  // 0 for NULLTYPE, read as NULL below
            else if (_lengthSize == 1)
                length = reader.Byte();
            else if (_lengthSize == 2 && _maxLength == 0xFFFF)
            {
                if (reader.Long() == -1)
                    return DBNull.Value;
                MemoryStream chunks = new MemoryStream();
                for (int chunk = reader.Int(); chunk > 0; chunk = reader.Int())
                    chunks.Write(reader.Bytes(chunk), 0, chunk);
                return Decode(chunks.ToArray());
            }
            else if (_lengthSize == 2)
            {
                length = reader.UShort();
                if (length == 0xFFFF)
                    length = -1;
            }
            else
                length = reader.Int();
            if (length == -1 || (length == 0 && _lengthSize == 1))
                return DBNull.Value;
            return Decode(reader.Bytes(length));
        }

        /// <summary>
        /// Writes a value; in a row a text, ntext or image value carries a (blank) text pointer and
        /// timestamp before its length.
        /// </summary>
        public void WriteValue(TdsWriter writer, object value, bool row)
        {
            bool isNull = value == null || value is DBNull;
            byte[] data = isNull ? null : Encode(value);
            if (_lengthSize == 1)
                writer.Byte(isNull ? 0 : data.Length);
            else if (_lengthSize == 2 && _maxLength == 0xFFFF)
            {
                writer.Long(isNull ? -1 : data.Length);
                if (isNull)
                    return;
                if (data.Length > 0)
                    writer.Int(data.Length);
                writer.Bytes(data);
                writer.Int(0);
                return;
            }
            else if (_lengthSize == 2)
                writer.UShort(isNull ? 0xFFFF : data.Length);
            else if (row && isNull)
                writer.Byte(0);
            else
            {
                if (row)
                {
                    writer.Byte(16);
                    writer.Bytes(new byte[24]);
                }
                writer.Int(isNull ? -1 : data.Length);
            }
            if (!isNull)
                writer.Bytes(data);
        }

        private object Decode(byte[] data)
        {
            switch (_token)
            {
                case 0x26:
                    if (data.Length == 1)
                        return data[0];
                    if (data.Length == 2)
                        return BitConverter.ToInt16(data, 0);
                    if (data.Length == 4)
                        return BitConverter.ToInt32(data, 0);
                    return BitConverter.ToInt64(data, 0);
                case 0x68:
                    return data[0] != 0;
                case 0x6D:
                    if (data.Length == 4)
                        return BitConverter.ToSingle(data, 0);
                    return BitConverter.ToDouble(data, 0);
                case 0x6E:
                    if (data.Length == 4)
                        return BitConverter.ToInt32(data, 0) / 10000m;
                    return ((long)BitConverter.ToInt32(data, 0) << 32 | BitConverter.ToUInt32(data, 4)) / 10000m;
                case 0x6F:
                    // smalldatetime: days and minutes; datetime: days and 1/300 seconds.
                    if (data.Length == 4)
                        return BaseDate.AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2));
                    return BaseDate.AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds((long)(BitConverter.ToUInt32(data, 4) / 0.3 + 0.5));
                case 0x24:
                    return new Guid(data);
                case 0x37:
                case 0x3F:
                case 0x6A:
                case 0x6C:
                    // A sign byte (1 = positive), then the unscaled magnitude, low bytes first.
                    byte[] magnitude = new byte[16];
                    Array.Copy(data, 1, magnitude, 0, data.Length - 1);
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4),
                        BitConverter.ToInt32(magnitude, 8), data[0] == 0, _scale);
                case 0xE7:
                case 0xEF:
                case 0x63:
                    return Encoding.Unicode.GetString(data);
                case 0xA7:
                case 0xAF:
                case 0x23:
                    return Encoding.Latin1.GetString(data);
                default:
                    return data;
            }
        }

        private byte[] Encode(object value)
        {
            switch (_token)
            {
                case 0x26:
                    byte[] integer = BitConverter.GetBytes(Convert.ToInt64(value, Invariant));
                    Array.Resize(ref integer, _maxLength);
                    return integer;
                case 0x68:
                    return new byte[] { (byte)(Convert.ToBoolean(value, Invariant) ? 1 : 0) };
                case 0x6D:
                    if (_maxLength == 4)
                        return BitConverter.GetBytes(Convert.ToSingle(value, Invariant));
                    return BitConverter.GetBytes(Convert.ToDouble(value, Invariant));
                case 0x6E:
                    long money = (long)Math.Round(Convert.ToDecimal(value, Invariant) * 10000m);
                    if (_maxLength == 4)
                        return BitConverter.GetBytes((int)money);
                    return Join(BitConverter.GetBytes((int)(money >> 32)), BitConverter.GetBytes((uint)money));
                case 0x6F:
                    DateTime date = Convert.ToDateTime(value, Invariant);
                    int days = (int)(date.Date - BaseDate).TotalDays;
                    if (_maxLength == 4)
                        return Join(BitConverter.GetBytes((ushort)days), BitConverter.GetBytes((ushort)date.TimeOfDay.TotalMinutes));
                    int ticks = (int)(date.TimeOfDay.Ticks / (double)TimeSpan.TicksPerMillisecond * 0.3 + 0.5);
                    return Join(BitConverter.GetBytes(days), BitConverter.GetBytes(ticks));
                case 0x24:
                    return (value is Guid ? (Guid)value : new Guid(Convert.ToString(value, Invariant))).ToByteArray();
                case 0x37:
                case 0x3F:
                case 0x6A:
                case 0x6C:
                    decimal number = decimal.Round(Convert.ToDecimal(value, Invariant), _scale);
                    for (int i = 0; i < _scale; i++)
                        number *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(number));
                    byte[] result = new byte[17];
                    result[0] = (byte)(number < 0 ? 0 : 1);
                    for (int i = 0; i < 3; i++)
                        Array.Copy(BitConverter.GetBytes(bits[i]), 0, result, 1 + i * 4, 4);
                    return result;
                case 0xE7:
                case 0xEF:
                case 0x63:
                    return Encoding.Unicode.GetBytes(ToText(value));
                case 0xA7:
                case 0xAF:
                case 0x23:
                    return Encoding.Latin1.GetBytes(ToText(value));
                default:
                    return value as byte[] ?? Encoding.UTF8.GetBytes(ToText(value));
            }
        }

        private static string ToText(object value)
        {
            byte[] bytes = value as byte[];
            if (bytes != null)
                return Encoding.UTF8.GetString(bytes);
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", Invariant);
            return Convert.ToString(value, Invariant);
        }

        private static byte[] Join(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }
    }
}
