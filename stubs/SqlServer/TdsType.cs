// Stand-in for SQL Server: the TDS type of a column or parameter, its TYPE_INFO and its values on the wire,
// and the form each value takes in the SQLite file (integers, reals, text, blobs; dates as
// "yyyy-MM-dd HH:mm:ss.fff", uniqueidentifiers as upper-case text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>
    /// Maps declared T-SQL type names, and the long, double, string and byte[] values SQLite
    /// returns, onto a small set of TDS kinds. It writes each kind's TYPE_INFO and values and reads
    /// RPC and bulk values back into the forms the SQLite file stores. Conversions between those
    /// forms mostly pass through ToText.
    /// </summary>
    internal enum TdsKind { Int, Bit, Float, Decimal, DateTime, Date, Guid, NVarChar, VarBinary, Time }

    internal sealed class TdsType
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
        private static readonly Regex CanonicalDate = new Regex(@"^\d{4}-\d\d-\d\d[ T]\d\d:\d\d:\d\d(\.\d{1,7})?$");

        public TdsKind Kind;
        /// <summary>Bytes of Int and Float; characters of NVarChar and bytes of VarBinary (-1: max).</summary>
        public int Size;
        public byte Precision = 18, Scale;

        public TdsType(TdsKind kind, int size = 0) { Kind = kind; Size = size; }

        private bool IsPlp => (Kind == TdsKind.NVarChar && (Size < 0 || Size > 4000)) || (Kind == TdsKind.VarBinary && (Size < 0 || Size > 8000));

        /// <summary>The type of a column as its table declares it (T-SQL type names), or null when unknown.</summary>
        public static TdsType FromDeclared(string declared)
        {
            if (string.IsNullOrWhiteSpace(declared)) return null;
            var m = Regex.Match(declared.Trim().ToLowerInvariant(), @"^([a-z_ ]+?)\s*(\(\s*(-?\d+|max)\s*(,\s*(\d+)\s*)?\))?(\s|$)");
            if (!m.Success) return null;
            string name = m.Groups[1].Value.Trim();
            int length = !m.Groups[3].Success ? 0 : m.Groups[3].Value == "max" ? -1 : int.Parse(m.Groups[3].Value);
            switch (name)
            {
                case "int": case "integer": return new TdsType(TdsKind.Int, 4);
                case "bigint": return new TdsType(TdsKind.Int, 8);
                case "smallint": return new TdsType(TdsKind.Int, 2);
                case "tinyint": return new TdsType(TdsKind.Int, 1);
                case "bit": case "boolean": return new TdsType(TdsKind.Bit, 1);
                case "float": case "double": return new TdsType(TdsKind.Float, 8);
                case "real": return new TdsType(TdsKind.Float, 4);
                case "decimal": case "numeric": case "dec":
                    return new TdsType(TdsKind.Decimal, 17)
                    {
                        Precision = (byte)(m.Groups[3].Success ? Math.Min(38, Math.Max(1, length)) : 18),
                        Scale = (byte)(m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0)
                    };
                // Money and smallmoney are sent as decimal(19,4) and decimal(10,4), not as SQL
                // Server's own money types.
                case "money": return new TdsType(TdsKind.Decimal, 17) { Precision = 19, Scale = 4 };
                case "smallmoney": return new TdsType(TdsKind.Decimal, 17) { Precision = 10, Scale = 4 };
                // Smalldatetime, datetime2 and datetimeoffset all go out as an 8-byte datetime.
                // Finer fractions are rounded to 1/300 second and the offset is lost, while SQL
                // Server sends each as its own type.
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return new TdsType(TdsKind.DateTime, 8);
                case "date": return new TdsType(TdsKind.Date, 3);
                case "uniqueidentifier": return new TdsType(TdsKind.Guid, 16);
                // Char and varchar are sent as Unicode nvarchar, and nchar as variable-length
                // nvarchar, unlike SQL Server, which keeps single-byte and fixed-length types
                // apart.
                case "char": case "varchar": case "nchar": case "nvarchar":
                    return new TdsType(TdsKind.NVarChar, m.Groups[3].Success ? length : 1);
                case "sysname": return new TdsType(TdsKind.NVarChar, 128);
                // Every time column is sent as time(7), whatever scale the table declares.
                case "time": return new TdsType(TdsKind.Time, 5) { Scale = 7 };
                // Text, ntext and xml are sent as nvarchar(max), not as SQL Server's legacy text
                // types or its xml type.
                case "text": case "ntext": case "xml": return new TdsType(TdsKind.NVarChar, -1);
                case "binary": case "varbinary": return new TdsType(TdsKind.VarBinary, m.Groups[3].Success ? length : 1);
                case "image": case "blob": return new TdsType(TdsKind.VarBinary, -1);
                case "timestamp": case "rowversion": return new TdsType(TdsKind.VarBinary, 8);
                default: return null;
            }
        }

        /// <summary>The type of a computed column, from the values SQLite gave for it.</summary>
        public static TdsType Infer(IEnumerable<object> values)
        {
            bool any = false, isLong = false, isDouble = false, isText = false, isBlob = false, allDates = true, wide = false;
            foreach (var v in values)
            {
                if (v == null) continue;
                any = true;
                if (v is long l) { if (l > int.MaxValue || l < int.MinValue) isLong = true; allDates = false; }
                else if (v is double) { isDouble = true; allDates = false; }
                else if (v is string s) { isText = true; if (s.Length > 4000) wide = true; if (!CanonicalDate.IsMatch(s)) allDates = false; }
                else { isBlob = true; allDates = false; }
            }
            if (!any) return new TdsType(TdsKind.Int, 4);
            if (isText && allDates && !isBlob) return new TdsType(TdsKind.DateTime, 8);
            if (isText) return new TdsType(TdsKind.NVarChar, wide ? -1 : 4000);
            if (isBlob) return new TdsType(TdsKind.VarBinary, -1);
            if (isDouble) return new TdsType(TdsKind.Float, 8);
            return new TdsType(TdsKind.Int, isLong ? 8 : 4);
        }

        public void WriteTypeInfo(TdsWriter w)
        {
            switch (Kind)
            {
                case TdsKind.Int: w.Byte(0x26); w.Byte(Size); break;
                case TdsKind.Bit: w.Byte(0x68); w.Byte(1); break;
                case TdsKind.Float: w.Byte(0x6D); w.Byte(Size); break;
                // Every decimal is sent with length 17, whatever its precision. SQL Server sizes
                // it by precision, as 5, 9, 13 or 17 bytes.
                case TdsKind.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(Precision); w.Byte(Scale); break;
                case TdsKind.DateTime: w.Byte(0x6F); w.Byte(8); break;
                case TdsKind.Date: w.Byte(0x28); break;
                case TdsKind.Time: w.Byte(0x29); w.Byte(Scale); break;
                case TdsKind.Guid: w.Byte(0x24); w.Byte(16); break;
                case TdsKind.NVarChar: w.Byte(0xE7); w.UInt16(IsPlp ? 0xFFFF : Math.Max(1, Size) * 2); w.Bytes(Collation); break;
                case TdsKind.VarBinary: w.Byte(0xA5); w.UInt16(IsPlp ? 0xFFFF : Math.Max(1, Size)); break;
            }
        }

        /// <summary>Writes a value read from SQLite (long, double, string, byte[] or null) in this type.</summary>
        public void WriteValue(TdsWriter w, object value)
        {
            if (value == null)
            {
                if (IsPlp) w.Int64(-1);
                else if (Kind == TdsKind.NVarChar || Kind == TdsKind.VarBinary) w.UInt16(0xFFFF);
                else w.Byte(0);
                return;
            }
            switch (Kind)
            {
                case TdsKind.Int:
                    long l = ToLong(value);
                    w.Byte(Size);
                    if (Size == 1) w.Byte((int)l); else if (Size == 2) w.UInt16((int)l); else if (Size == 4) w.Int32((int)l); else w.Int64(l);
                    break;
                case TdsKind.Bit: w.Byte(1); w.Byte(ToLong(value) != 0 ? 1 : 0); break;
                case TdsKind.Float:
                    double d = ToDouble(value);
                    w.Byte(Size);
                    if (Size == 4) w.Bytes(BitConverter.GetBytes((float)d)); else w.Bytes(BitConverter.GetBytes(d));
                    break;
                case TdsKind.Decimal:
                    {
                        decimal m = decimal.Round(ToDecimal(value), Scale, MidpointRounding.AwayFromZero);
                        for (int i = 0; i < Scale; i++) m *= 10;
                        int[] bits = decimal.GetBits(decimal.Truncate(m));
                        w.Byte(17); w.Byte(m >= 0 ? 1 : 0); w.Int32(bits[0]); w.Int32(bits[1]); w.Int32(bits[2]); w.Int32(0);
                        break;
                    }
                case TdsKind.DateTime:
                    {
                        DateTime t = ToDateTime(value);
                        int days = (t.Date - SqlEpoch).Days;
                        long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.Byte(8); w.Int32(days); w.UInt32((uint)ticks);
                        break;
                    }
                case TdsKind.Date:
                    {
                        int days = (ToDateTime(value).Date - DateTime.MinValue).Days;
                        w.Byte(3); w.Byte(days & 0xFF); w.Byte((days >> 8) & 0xFF); w.Byte((days >> 16) & 0xFF);
                        break;
                    }
                case TdsKind.Time:
                    {
                        // time(7): the time of day in 100-nanosecond units, five bytes little-endian
                        long units = ToTime(value).Ticks;
                        w.Byte(5);
                        for (int i = 0; i < 5; i++) w.Byte((int)((units >> (8 * i)) & 0xFF));
                        break;
                    }
                case TdsKind.Guid: w.Byte(16); w.Bytes(ToGuid(value).ToByteArray()); break;
                case TdsKind.NVarChar: WriteBytes(w, Encoding.Unicode.GetBytes(ToText(value))); break;
                case TdsKind.VarBinary: WriteBytes(w, value as byte[] ?? Encoding.UTF8.GetBytes(ToText(value))); break;
            }
        }

        private void WriteBytes(TdsWriter w, byte[] bytes)
        {
            if (!IsPlp) { w.UInt16(bytes.Length); w.Bytes(bytes); return; }
            w.Int64(bytes.Length);
            if (bytes.Length > 0) { w.Int32(bytes.Length); w.Bytes(bytes); }
            w.Int32(0);
        }

        public static long ToLong(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return (long)d;
                case string s:
                    if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long r)) return r;
                    if (bool.TryParse(s, out bool b)) return b ? 1 : 0;
                    return (long)double.Parse(s, CultureInfo.InvariantCulture);
                // A byte[] or any other type ends here with error 245, although SQL Server can
                // convert a binary value to int.
                default: throw new TsqlException(245, "Conversion failed when converting a binary value to int.");
            }
        }

        public static double ToDouble(object v) => v is long l ? l : v is double d ? d : double.Parse(ToText(v), CultureInfo.InvariantCulture);

        public static decimal ToDecimal(object v) => v is long l ? l : v is double d ? (decimal)d : decimal.Parse(ToText(v), NumberStyles.Float, CultureInfo.InvariantCulture);

        private static readonly string[] DateFormats =
        {
            DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyy-MM-ddTHH:mm:ss"
        };

        /// <summary>A time of day as stored ("hh:mm:ss[.fffffff]") or the time of a date.</summary>
        public static TimeSpan ToTime(object v) =>
            v is string s && TimeSpan.TryParse(s.Trim(), CultureInfo.InvariantCulture, out TimeSpan t) ? t : ToDateTime(v).TimeOfDay;

        public static DateTime ToDateTime(object v)
        {
            // A number converts as T-SQL does: days since 1900-01-01 (datediff(day, 0, GETDATE()) counts from there).
            if (v is long days) return new DateTime(1900, 1, 1).AddDays(days);
            if (v is double fraction) return new DateTime(1900, 1, 1).AddDays(fraction);
            string s = ToText(v).Trim();
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t)) return t;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return t;
            throw new TsqlException(241, "Conversion failed when converting date and/or time from character string.");
        }

        public static Guid ToGuid(object v)
        {
            if (v is byte[] b && b.Length == 16) return new Guid(b);
            if (Guid.TryParse(ToText(v), out Guid g)) return g;
            throw new TsqlException(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case string s: return s;
                case long l: return l.ToString(CultureInfo.InvariantCulture);
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case byte[] b: return Encoding.UTF8.GetString(b);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Reads a parameter's TYPE_INFO and value from an RPC request; returns the value as SQLite stores it.</summary>
        public static object ReadValue(TdsReader r, out TdsType type)
        {
            var wire = TdsWireType.Read(r);
            type = wire.Type;
            return wire.ReadData(r);
        }

        internal static string ReadDateTimeText(TdsReader r, int len) => ReadDateTime(r, len);
        internal static double ReadMoneyValue(TdsReader r, int len) => ReadMoney(r, len);
        internal static DateTime ReadDateValue(TdsReader r) => ReadDate(r);
        internal static long ReadTimeTicks(TdsReader r, int len, int scale) => ReadTime(r, len, scale);
        internal static byte[] ReadShortBytes(TdsReader r, bool byteLength) => ReadShort(r, byteLength);
        internal static byte[] ReadPlpBytes(TdsReader r) => ReadPlp(r);

        private static byte[] ReadShort(TdsReader r, bool byteLength)
        {
            int len = byteLength ? r.Byte() : r.UInt16();
            if (len == 0xFFFF || (byteLength && len == 0xFF)) return null;
            return r.Bytes(len);
        }

        private static byte[] ReadPlp(TdsReader r)
        {
            ulong total = r.UInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new System.IO.MemoryStream();
            while (true)
            {
                int chunk = r.Int32();
                if (chunk == 0) break;
                var b = r.Bytes(chunk);
                ms.Write(b, 0, b.Length);
            }
            return ms.ToArray();
        }

        private static string ReadDateTime(TdsReader r, int len)
        {
            DateTime t;
            if (len == 4) { int days = r.UInt16(); int minutes = r.UInt16(); t = SqlEpoch.AddDays(days).AddMinutes(minutes); }
            else { int days = r.Int32(); uint ticks = r.UInt32(); t = SqlEpoch.AddDays(days).AddTicks((long)Math.Round(ticks * (double)TimeSpan.TicksPerSecond / 300)); }
            return t.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        private static double ReadMoney(TdsReader r, int len)
        {
            long v = len == 4 ? r.Int32() : ((long)r.Int32() << 32) | r.UInt32();
            return v / 10000.0;
        }

        private static DateTime ReadDate(TdsReader r)
        {
            int days = r.Byte() | (r.Byte() << 8) | (r.Byte() << 16);
            return DateTime.MinValue.AddDays(days);
        }

        private static long ReadTime(TdsReader r, int len, int scale)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)r.Byte() << (8 * i);
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }
    }
}
