// A stand-in for Microsoft SQL Server, for the tests and the example: a TDS endpoint on 127.0.0.1 that Mono's
// System.Data.SqlClient connects to. It runs no SQL and answers each request with what the caller registered for it.
//
// This file: the TDS data types, read from a client's message and written into an answer (MS-TDS 2.2.5).
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads a client's message: little-endian numbers, UCS-2 text and typed parameter values.</summary>
    sealed class TdsReader
    {
        readonly byte[] _b;
        public int Pos;

        public TdsReader(byte[] message) { _b = message; }

        public bool More => Pos < _b.Length;
        public int Remaining => _b.Length - Pos;
        public byte Byte() => _b[Pos++];
        public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(_b, Pos - 2); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(_b, Pos - 4); }
        public long Long() { Pos += 8; return BitConverter.ToInt64(_b, Pos - 8); }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(_b, Pos, r, 0, n); Pos += n; return r; }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public long LittleEndian(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)Byte() << (8 * i); return v; }
        public byte[] Since(int from) { var r = new byte[Pos - from]; Buffer.BlockCopy(_b, from, r, 0, r.Length); return r; }

        /// <summary>ALL_HEADERS, which starts every batch, RPC and transaction request: returns the transaction descriptor (0: none).</summary>
        public long AllHeaders()
        {
            int end = Pos + Int();
            long transaction = 0;
            while (Pos < end)
            {
                int next = Pos + Int();
                if (UShort() == 2) transaction = Long();
                Pos = next;
            }
            Pos = end;
            return transaction;
        }

        /// <summary>One TYPE_INFO and the value after it, as a client sends a parameter: the value and the SQL type's name.</summary>
        public object Value(out string type)
        {
            byte t = Byte();
            switch (t)
            {
                case 0x26: // INTN
                    {
                        int max = Byte(), len = Byte();
                        type = max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 4 ? "int" : "bigint";
                        return len == 0 ? null : len == 1 ? Byte() : len == 2 ? (short)UShort() : len == 4 ? Int() : (object)Long();
                    }
                case 0x68: // BITN
                    Byte(); type = "bit";
                    return Byte() == 0 ? null : (object)(Byte() != 0);
                case 0x6D: // FLTN
                    {
                        Byte(); int len = Byte();
                        type = "float";
                        return len == 0 ? null : len == 4 ? BitConverter.ToSingle(Bytes(4), 0) : (object)BitConverter.ToDouble(Bytes(8), 0);
                    }
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    {
                        Byte(); byte precision = Byte(), scale = Byte();
                        int len = Byte();
                        type = $"decimal({precision},{scale})";
                        if (len == 0) return null;
                        bool positive = Byte() == 1;
                        var data = new int[4];
                        for (int i = 0; i < (len - 1) / 4; i++) data[i] = Int();
                        return new SqlDecimal(precision, scale, positive, data).Value;
                    }
                case 0x6E: // MONEYN
                    {
                        Byte(); int len = Byte();
                        type = "money";
                        if (len == 0) return null;
                        return len == 4 ? Int() / 10000m : (((long)Int() << 32) | (uint)Int()) / 10000m;
                    }
                case 0x6F: // DATETIMN: days since 1900 and 1/300 s, or days and minutes for smalldatetime
                    {
                        Byte(); int len = Byte();
                        type = len == 4 ? "smalldatetime" : "datetime";
                        if (len == 0) return null;
                        if (len == 4) return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                        int days = Int();
                        return new SqlDateTime(days, Int()).Value;
                    }
                case 0x28: // DATE
                    type = "date";
                    return Byte() == 0 ? null : (object)DateTime.MinValue.AddDays(LittleEndian(3));
                case 0x2A: // DATETIME2
                    {
                        int scale = Byte(), len = Byte();
                        type = $"datetime2({scale})";
                        if (len == 0) return null;
                        long time = LittleEndian(len - 3) * (long)Math.Pow(10, 7 - scale);
                        return new DateTime(LittleEndian(3) * TimeSpan.TicksPerDay + time);
                    }
                case 0x24: // GUID
                    Byte(); type = "uniqueidentifier";
                    return Byte() == 0 ? null : (object)new Guid(Bytes(16));
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                    {
                        int max = UShort();
                        Bytes(5); // collation: the client sends the one this server announced (see Session.CodePage)
                        bool unicode = t == 0xE7 || t == 0xEF;
                        type = (unicode ? "n" : "") + (t == 0xE7 || t == 0xA7 ? "varchar" : "char")
                               + (max == 0xFFFF ? "(max)" : $"({(unicode ? max / 2 : max)})");
                        byte[] bytes = max == 0xFFFF ? Plp() : ShortLenBytes();
                        return bytes == null ? null : (unicode ? Encoding.Unicode : Session.CodePage).GetString(bytes);
                    }
                case 0xA5: case 0xAD: // VARBINARY, BINARY
                    {
                        int max = UShort();
                        type = t == 0xA5 ? "varbinary" : "binary";
                        return max == 0xFFFF ? Plp() : ShortLenBytes();
                    }
                case 0x63: case 0x23: // NTEXT, TEXT: the client's type for a long @stmt
                    {
                        Int(); Bytes(5);
                        int len = Int();
                        type = t == 0x63 ? "ntext" : "text";
                        if (len == -1) return null;
                        return (t == 0x63 ? Encoding.Unicode : Session.CodePage).GetString(Bytes(len));
                    }
                default:
                    throw new NotSupportedException($"the stand-in does not decode parameters of TDS type 0x{t:X2}");
            }
        }

        byte[] ShortLenBytes()
        {
            int len = UShort();
            return len == 0xFFFF ? null : Bytes(len);
        }

        /// <summary>A partially length-prefixed value (a max type): total length, then chunks up to a zero-length one.</summary>
        byte[] Plp()
        {
            if (Long() == -1) return null;
            var all = new MemoryStream();
            for (int len = Int(); len != 0; len = Int()) all.Write(Bytes(len), 0, len);
            return all.ToArray();
        }
    }

    /// <summary>The SQL type of a column or output value, chosen from the CLR type of its values.</summary>
    sealed class SqlType
    {
        static readonly Type[] Supported = { typeof(int), typeof(long), typeof(string), typeof(double), typeof(decimal), typeof(DateTime), typeof(bool) };
        Type _clr = typeof(string);
        byte _scale;   // decimal: the largest scale among the values
        bool _max;     // string: nvarchar(max) when a value is longer than nvarchar(4000)

        public static bool IsNull(object v) => v == null || v is DBNull;

        /// <summary>The type for these values: that of the non-null ones (all of one CLR type), nvarchar when all are null.</summary>
        public static SqlType Of(IEnumerable<object> values, string what)
        {
            var t = new SqlType();
            var types = values.Where(v => !IsNull(v)).Select(v => v.GetType()).Distinct().ToList();
            if (types.Count > 1) throw new ArgumentException($"{what} mixes the CLR types {string.Join(", ", types)}");
            if (types.Count == 0) return t;
            if (!Supported.Contains(types[0])) throw new ArgumentException($"{what}: the stand-in has no SQL type for {types[0]}; use one of {string.Join(", ", Supported.Select(s => s.Name))}");
            t._clr = types[0];
            foreach (object v in values.Where(v => !IsNull(v)))
            {
                if (v is decimal d) t._scale = Math.Max(t._scale, (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF));
                if (v is string s && s.Length > 4000) t._max = true;
            }
            return t;
        }

        /// <summary>TYPE_INFO: int and bigint as INTN, nvarchar, float, decimal(38,scale), datetime2(7), bit.</summary>
        public void WriteTypeInfo(TdsWriter w)
        {
            if (_clr == typeof(int)) w.Byte(0x26).Byte(4);
            else if (_clr == typeof(long)) w.Byte(0x26).Byte(8);
            else if (_clr == typeof(double)) w.Byte(0x6D).Byte(8);
            else if (_clr == typeof(decimal)) w.Byte(0x6A).Byte(17).Byte(38).Byte(_scale);
            else if (_clr == typeof(DateTime)) w.Byte(0x2A).Byte(7);
            else if (_clr == typeof(bool)) w.Byte(0x68).Byte(1);
            else w.Byte(0xE7).UShort(_max ? 0xFFFF : 8000).Bytes(Session.Collation);
        }

        public void WriteValue(TdsWriter w, object v)
        {
            if (_clr == typeof(string))
            {
                byte[] text = IsNull(v) ? null : Encoding.Unicode.GetBytes((string)v);
                if (!_max) { if (text == null) w.UShort(0xFFFF); else w.UShort(text.Length).Bytes(text); }
                else if (text == null) w.Long(-1);
                else { w.Long(text.Length); if (text.Length > 0) w.Int(text.Length).Bytes(text); w.Int(0); }
            }
            else if (IsNull(v)) w.Byte(0);
            else if (v is int i) w.Byte(4).Int(i);
            else if (v is long l) w.Byte(8).Long(l);
            else if (v is double d) w.Byte(8).Bytes(BitConverter.GetBytes(d));
            else if (v is bool b) w.Byte(1).Byte(b ? (byte)1 : (byte)0);
            else if (v is DateTime t) w.Byte(8).LittleEndian(t.TimeOfDay.Ticks, 5).LittleEndian(t.Date.Ticks / TimeSpan.TicksPerDay, 3);
            else
            {
                SqlDecimal m = SqlDecimal.ConvertToPrecScale(new SqlDecimal((decimal)v), 38, _scale);
                w.Byte(17).Byte(m.IsPositive ? (byte)1 : (byte)0);
                foreach (int part in m.Data) w.Int(part);
            }
        }
    }

    /// <summary>Builds a stream of TDS tokens (MS-TDS 2.2.7).</summary>
    sealed class TdsWriter
    {
        readonly MemoryStream _s = new MemoryStream();

        public byte[] ToArray() => _s.ToArray();
        public TdsWriter Byte(byte b) { _s.WriteByte(b); return this; }
        public TdsWriter Bytes(byte[] b) { _s.Write(b, 0, b.Length); return this; }
        public TdsWriter UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public TdsWriter Int(int v) => Bytes(BitConverter.GetBytes(v));
        public TdsWriter Long(long v) => Bytes(BitConverter.GetBytes(v));
        public TdsWriter LittleEndian(long v, int n) { for (int i = 0; i < n; i++) Byte((byte)(v >> (8 * i))); return this; }
        /// <summary>B_VARCHAR: a length in characters in one byte, then UCS-2.</summary>
        public TdsWriter BVarChar(string s) => Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
        /// <summary>US_VARCHAR: a length in characters in two bytes, then UCS-2.</summary>
        public TdsWriter UsVarChar(string s) => UShort(s.Length).Bytes(Encoding.Unicode.GetBytes(s));

        /// <summary>A token whose body starts with its length in two bytes (ENVCHANGE, LOGINACK, ERROR).</summary>
        public TdsWriter Token(byte type, Action<TdsWriter> body)
        {
            var b = new TdsWriter();
            body(b);
            byte[] bytes = b.ToArray();
            return Byte(type).UShort(bytes.Length).Bytes(bytes);
        }

        public const ushort More = 0x01, Error = 0x02, Count = 0x10, Attention = 0x20;
        public const ushort Select = 0xC1, Insert = 0xC3;

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF): status, current command, row count.</summary>
        public TdsWriter Done(byte token, ushort status, ushort command = 0, long rows = 0) => Byte(token).UShort(status).UShort(command).Long(rows);

        /// <summary>COLMETADATA, the ROWs and the DONE(INPROC) of one result set.</summary>
        public TdsWriter ResultSet(string[] columns, SqlType[] types, object[][] rows, byte doneToken)
        {
            Byte(0x81).UShort(columns.Length);
            for (int c = 0; c < columns.Length; c++)
            {
                Int(0).UShort(0x0005); // user type; flags: nullable, read/write
                types[c].WriteTypeInfo(this);
                BVarChar(columns[c]);
            }
            foreach (object[] row in rows)
            {
                Byte(0xD1);
                for (int c = 0; c < columns.Length; c++) types[c].WriteValue(this, row[c]);
            }
            return Done(doneToken, More | Count, Select, rows.Length);
        }
    }
}
