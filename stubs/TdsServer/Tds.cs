// Part of the SQL Server stand-in (a test double): TDS constants, and the token writer and request
// reader for the types this library's calls use.
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace TdsServer;

static class Tds
{
    public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10,
        TransactionManager = 0x0E, PreLogin = 0x12;
    public const byte StatusEom = 0x01, StatusResetConnection = 0x08, StatusResetSkipTran = 0x10;
    public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
    public const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, DateTimeN = 0x6F,
        DateTime2N = 0x2A, NVarChar = 0xE7;

    /// <summary>Latin1_General_CI_AS.</summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static readonly DateTime Epoch1900 = new(1900, 1, 1);

    public static byte[] Unicode(string s) => Encoding.Unicode.GetBytes(s);
}

sealed class TdsWriter
{
    readonly MemoryStream _buffer = new();

    public int Length => (int)_buffer.Length;
    public byte[] ToArray() => _buffer.ToArray();
    public void Byte(byte b) => _buffer.WriteByte(b);
    public void Bytes(byte[] b) => _buffer.Write(b);
    public void UShort(ushort v) => _buffer.Write(BitConverter.GetBytes(v));
    public void Int(int v) => _buffer.Write(BitConverter.GetBytes(v));
    public void Long(long v) => _buffer.Write(BitConverter.GetBytes(v));

    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Tds.Unicode(s)); }
    public void UsVarChar(string s) { UShort((ushort)s.Length); Bytes(Tds.Unicode(s)); }

    /// <summary>An ENVCHANGE; text values are B_VARCHAR (length in characters), others B_VARBYTE.</summary>
    public void EnvChange(byte type, byte[] newValue, byte[] oldValue, bool text)
    {
        Byte(0xE3);
        UShort((ushort)(3 + newValue.Length + oldValue.Length));
        Byte(type);
        Byte((byte)(text ? newValue.Length / 2 : newValue.Length)); Bytes(newValue);
        Byte((byte)(text ? oldValue.Length / 2 : oldValue.Length)); Bytes(oldValue);
    }

    public void Done(byte token, ushort status, ushort command, long count)
    {
        Byte(token); UShort(status); UShort(command); Long(count);
    }

    /// <summary>
    /// Every error goes out as number 50000, state 1, class 16 with the PostgreSQL message, so a
    /// client cannot tell errors apart by number as it can with SQL Server's own error numbers.
    /// </summary>
    public void Error(string message)
    {
        var body = new TdsWriter();
        body.Int(50000); body.Byte(1); body.Byte(16);
        body.UsVarChar(message);
        body.BVarChar("TdsServer");
        body.BVarChar("");
        body.Int(1);
        Byte(0xAA); UShort((ushort)body.Length); Bytes(body.ToArray());
    }

    /// <summary>COLMETADATA for columns of these .NET types; every column is nullable.</summary>
    public void ColumnMetadata(IReadOnlyList<(string name, Type type, int scale)> columns)
    {
        // Columns are always marked nullable and decimals always get precision 38. Any type not
        // listed, such as double or Guid, is described as nvarchar text, whereas SQL Server sends
        // the column's real type and nullability.
        Byte(0x81);
        UShort((ushort)columns.Count);
        foreach (var (name, type, scale) in columns)
        {
            Int(0);
            UShort(0x0001);
            if (type == typeof(int)) { Byte(Tds.IntN); Byte(4); }
            else if (type == typeof(long)) { Byte(Tds.IntN); Byte(8); }
            else if (type == typeof(bool)) { Byte(Tds.BitN); Byte(1); }
            else if (type == typeof(decimal)) { Byte(Tds.DecimalN); Byte(17); Byte(38); Byte((byte)scale); }
            else if (type == typeof(DateTime)) { Byte(Tds.DateTimeN); Byte(8); }
            else { Byte(Tds.NVarChar); UShort(8000); Bytes(Tds.Collation); }
            BVarChar(name);
        }
    }

    public void Value(object value, Type type, int scale)
    {
        bool isNull = value == null || value is DBNull;
        if (type == typeof(int) || type == typeof(long))
        {
            int size = type == typeof(int) ? 4 : 8;
            Byte((byte)(isNull ? 0 : size));
            if (!isNull) Bytes(BitConverter.GetBytes(Convert.ToInt64(value)).AsSpan(0, size).ToArray());
        }
        else if (type == typeof(bool)) { Byte((byte)(isNull ? 0 : 1)); if (!isNull) Byte((byte)((bool)value ? 1 : 0)); }
        else if (type == typeof(decimal))
        {
            if (isNull) { Byte(0); return; }
            decimal d = Math.Round((decimal)value, scale, MidpointRounding.AwayFromZero);
            var magnitude = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, scale)));
            Byte(17); Byte((byte)(d < 0 ? 0 : 1));
            var bytes = new byte[16];
            magnitude.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
            Bytes(bytes);
        }
        else if (type == typeof(DateTime))
        {
            if (isNull) { Byte(0); return; }
            var t = (DateTime)value;
            long ticks300 = (long)Math.Round(t.TimeOfDay.Ticks * 300m / TimeSpan.TicksPerSecond);
            int days = (t.Date - Tds.Epoch1900).Days;
            if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
            Byte(8); Int(days); Int((int)ticks300);
        }
        else
        {
            if (isNull) { UShort(0xFFFF); return; }
            var bytes = Tds.Unicode(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            UShort((ushort)bytes.Length); Bytes(bytes);
        }
    }
}

/// <summary>Reads a request's payload: ALL_HEADERS, names, and RPC parameter values.</summary>
sealed class TdsReader
{
    readonly byte[] _data;
    public int Position;

    public TdsReader(byte[] data) { _data = data; }

    public bool AtEnd => Position >= _data.Length;
    public byte Byte() => _data[Position++];
    public ushort UShort() { var v = BitConverter.ToUInt16(_data, Position); Position += 2; return v; }
    public int Int() { var v = BitConverter.ToInt32(_data, Position); Position += 4; return v; }
    public byte[] Bytes(int n) { var b = _data.AsSpan(Position, n).ToArray(); Position += n; return b; }
    public string Unicode(int chars) { var s = Encoding.Unicode.GetString(_data, Position, chars * 2); Position += chars * 2; return s; }
    public string Rest() => Unicode((_data.Length - Position) / 2);
    public string BVarChar() => Unicode(Byte());

    public void SkipAllHeaders() { Position += BitConverter.ToInt32(_data, Position); }

    /// <summary>Reads one RPC parameter: its name, status, TYPE_INFO and value.</summary>
    public (string name, object value, NpgsqlDbType type) Parameter()
    {
        string name = BVarChar().TrimStart('@');
        // The status byte is skipped, so output parameters are read as if they were input ones.
        Byte();
        byte type = Byte();
        switch (type)
        {
            case Tds.IntN:
            {
                Byte();
                int n = Byte();
                object v = n switch { 0 => DBNull.Value, 1 => (short)Byte(), 2 => (short)UShort(), 4 => Int(), _ => BitConverter.ToInt64(Bytes(8)) };
                return (name, v, n == 8 ? NpgsqlDbType.Bigint : n == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint);
            }
            case Tds.BitN:
                Byte();
                return (name, Byte() == 0 ? DBNull.Value : Byte() != 0, NpgsqlDbType.Boolean);
            case Tds.DecimalN:
            case Tds.NumericN:
            {
                Byte(); Byte();
                int scale = Byte();
                int n = Byte();
                if (n == 0) return (name, DBNull.Value, NpgsqlDbType.Numeric);
                bool positive = Byte() == 1;
                var magnitude = new BigInteger(Bytes(n - 1), isUnsigned: true);
                decimal d = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return (name, positive ? d : -d, NpgsqlDbType.Numeric);
            }
            case Tds.DateTimeN:
            {
                Byte();
                int n = Byte();
                if (n == 0) return (name, DBNull.Value, NpgsqlDbType.Timestamp);
                if (n == 4)
                {
                    int days4 = UShort(), minutes = UShort();
                    return (name, Tds.Epoch1900.AddDays(days4).AddMinutes(minutes), NpgsqlDbType.Timestamp);
                }
                int days = Int();
                uint ticks300 = (uint)Int();
                return (name, Tds.Epoch1900.AddDays(days).AddTicks((long)Math.Round(ticks300 * (decimal)TimeSpan.TicksPerSecond / 300)), NpgsqlDbType.Timestamp);
            }
            case Tds.DateTime2N:
            {
                int scale = Byte();
                int n = Byte();
                if (n == 0) return (name, DBNull.Value, NpgsqlDbType.Timestamp);
                var timeBytes = new byte[8];
                Bytes(n - 3).CopyTo(timeBytes, 0);
                long time = BitConverter.ToInt64(timeBytes);
                long ticks = time * (long)Math.Pow(10, 7 - scale);
                var date = Bytes(3);
                return (name, DateTime.MinValue.AddDays(date[0] | (date[1] << 8) | (date[2] << 16)).AddTicks(ticks), NpgsqlDbType.Timestamp);
            }
            case Tds.NVarChar:
            {
                ushort max = UShort();
                Bytes(5);
                byte[] bytes = max == 0xFFFF ? Plp() : VarBytes();
                return (name, bytes == null ? DBNull.Value : Encoding.Unicode.GetString(bytes), NpgsqlDbType.Text);
            }
            // Parameter types other than these, such as float or uniqueidentifier, are refused
            // here, though SQL Server accepts them.
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    byte[] VarBytes()
    {
        ushort n = UShort();
        return n == 0xFFFF ? null : Bytes(n);
    }

    /// <summary>A partially length-prefixed value: total length, then chunks until a zero chunk.</summary>
    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(Bytes(8));
        if (total == ulong.MaxValue) return null;
        var value = new MemoryStream();
        for (int chunk = Int(); chunk != 0; chunk = Int()) value.Write(Bytes(chunk));
        return value.ToArray();
    }
}
