// Stand-in for SQL Server: a TYPE_INFO as the client sends it (RPC parameters, bulk load columns), and the values
// of that type, read into the form SQLite stores.
using System;
using System.Globalization;
using System.Text;

namespace SqlServer
{
    internal sealed class TdsWireType
    {
        public byte Token;
        public int Max;
        public byte Precision, Scale;
        public TdsType Type;

        public static TdsWireType Read(TdsReader r)
        {
            var w = new TdsWireType { Token = r.Byte() };
            switch (w.Token)
            {
                case 0x1F: w.Type = null; break;
                case 0x30: w.Type = new TdsType(TdsKind.Int, 1); break;
                case 0x32: w.Type = new TdsType(TdsKind.Bit, 1); break;
                case 0x34: w.Type = new TdsType(TdsKind.Int, 2); break;
                case 0x38: w.Type = new TdsType(TdsKind.Int, 4); break;
                case 0x7F: w.Type = new TdsType(TdsKind.Int, 8); break;
                case 0x3B: w.Type = new TdsType(TdsKind.Float, 4); break;
                case 0x3E: w.Type = new TdsType(TdsKind.Float, 8); break;
                case 0x3D: case 0x3A: w.Type = new TdsType(TdsKind.DateTime, 8); break;
                case 0x3C: w.Type = new TdsType(TdsKind.Decimal, 17) { Precision = 19, Scale = 4 }; break;
                case 0x7A: w.Type = new TdsType(TdsKind.Decimal, 17) { Precision = 10, Scale = 4 }; break;
                case 0x26: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.Int, w.Max); break;
                case 0x68: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.Bit, 1); break;
                case 0x6D: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.Float, w.Max); break;
                case 0x6E: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.Decimal, 17) { Precision = 19, Scale = 4 }; break;
                case 0x6F: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.DateTime, 8); break;
                case 0x37: case 0x3F: case 0x6A: case 0x6C:
                    w.Max = r.Byte(); w.Precision = r.Byte(); w.Scale = r.Byte();
                    w.Type = new TdsType(TdsKind.Decimal, 17) { Precision = w.Precision, Scale = w.Scale };
                    break;
                case 0x24: w.Max = r.Byte(); w.Type = new TdsType(TdsKind.Guid, 16); break;
                case 0x28: w.Type = new TdsType(TdsKind.Date, 3); break;
                // SQL Server has a time type; this stub keeps time values as text, which ReadData
                // formats from a TimeSpan.
                case 0x29: w.Scale = r.Byte(); w.Type = new TdsType(TdsKind.NVarChar, 16); break;
                case 0x2A: case 0x2B: w.Scale = r.Byte(); w.Type = new TdsType(TdsKind.DateTime, 8); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0x27: case 0x2F:
                    {
                        bool unicode = w.Token == 0xE7 || w.Token == 0xEF;
                        w.Max = w.Token == 0x27 || w.Token == 0x2F ? r.Byte() : r.UInt16();
                        r.Bytes(5);
                        w.Type = new TdsType(TdsKind.NVarChar, w.Max == 0xFFFF ? -1 : unicode ? w.Max / 2 : w.Max);
                        break;
                    }
                case 0xA5: case 0xAD: case 0x25: case 0x2D:
                    w.Max = w.Token == 0x25 || w.Token == 0x2D ? r.Byte() : r.UInt16();
                    w.Type = new TdsType(TdsKind.VarBinary, w.Max == 0xFFFF ? -1 : w.Max);
                    break;
                case 0x63: case 0x23: case 0x22:
                    w.Max = r.Int32();
                    if (w.Token != 0x22) r.Bytes(5);
                    w.Type = w.Token == 0x22 ? new TdsType(TdsKind.VarBinary, -1) : new TdsType(TdsKind.NVarChar, -1);
                    break;
                case 0xF1:
                    // The schema information of typed XML is read and dropped; SQL Server would
                    // check the value against that XML schema collection, while here it stays
                    // plain Unicode text.
                    if (r.Byte() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                    w.Max = 0xFFFF;
                    w.Type = new TdsType(TdsKind.NVarChar, -1);
                    break;
                default:
                    throw new TsqlException(8009, "The incoming TDS stream has a value of type 0x" + w.Token.ToString("X2") + " that this server does not take.");
            }
            return w;
        }

        /// <summary>Reads one value of this type: long, double, string or byte[] (dates and GUIDs as text), or null.</summary>
        public object ReadData(TdsReader r)
        {
            switch (Token)
            {
                case 0x1F: return null;
                case 0x30: return (long)r.Byte();
                case 0x32: return (long)r.Byte();
                case 0x34: return (long)(short)r.UInt16();
                case 0x38: return (long)r.Int32();
                case 0x7F: return r.Int64();
                case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case 0x3E: return BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3D: return TdsType.ReadDateTimeText(r, 8);
                case 0x3A: return TdsType.ReadDateTimeText(r, 4);
                case 0x3C: return TdsType.ReadMoneyValue(r, 8);
                case 0x7A: return TdsType.ReadMoneyValue(r, 4);
                case 0x26:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        return len == 1 ? (long)r.Byte() : len == 2 ? (long)(short)r.UInt16() : len == 4 ? (long)r.Int32() : r.Int64();
                    }
                case 0x68: { int len = r.Byte(); return len == 0 ? null : (object)(long)r.Byte(); }
                case 0x6D:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        return len == 4 ? (double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                    }
                case 0x6E: { int len = r.Byte(); return len == 0 ? null : (object)TdsType.ReadMoneyValue(r, len); }
                case 0x6F: { int len = r.Byte(); return len == 0 ? null : TdsType.ReadDateTimeText(r, len); }
                case 0x37: case 0x3F: case 0x6A: case 0x6C:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        bool positive = r.Byte() == 1;
                        var mag = new byte[16];
                        Array.Copy(r.Bytes(len - 1), mag, len - 1);
                        // SQL Server keeps decimal and numeric values exact, but this stub hands
                        // them on as double, so digits beyond about fifteen significant ones are
                        // rounded.
                        return (double)new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, Scale);
                    }
                case 0x24: { int len = r.Byte(); return len == 0 ? null : new Guid(r.Bytes(16)).ToString("D").ToUpperInvariant(); }
                case 0x28: { int len = r.Byte(); return len == 0 ? null : TdsType.ReadDateValue(r).ToString(TdsType.DateFormat, CultureInfo.InvariantCulture); }
                case 0x29: { int len = r.Byte(); return len == 0 ? null : new TimeSpan(TdsType.ReadTimeTicks(r, len, Scale)).ToString("c"); }
                case 0x2A: case 0x2B:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        long ticks = TdsType.ReadTimeTicks(r, len - (Token == 0x2B ? 5 : 3), Scale);
                        var t = TdsType.ReadDateValue(r).AddTicks(ticks);
                        // SQL Server keeps a datetimeoffset together with its offset; here the
                        // offset minutes are added to the UTC time read from the wire and then
                        // dropped, so only the local date and time remain as text.
                        if (Token == 0x2B) t = t.AddMinutes((short)r.UInt16());
                        return t.ToString(TdsType.DateFormat, CultureInfo.InvariantCulture);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0x27: case 0x2F:
                    {
                        bool unicode = Token == 0xE7 || Token == 0xEF;
                        byte[] bytes = Max == 0xFFFF ? TdsType.ReadPlpBytes(r) : TdsType.ReadShortBytes(r, Token == 0x27 || Token == 0x2F);
                        if (bytes == null) return null;
                        // The five collation bytes skipped in Read are never used: non-Unicode
                        // text is always decoded as code page 1252, where SQL Server decodes it by
                        // the collation that was sent.
                        return unicode ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(1252).GetString(bytes);
                    }
                case 0xA5: case 0xAD: case 0x25: case 0x2D:
                    return Max == 0xFFFF ? TdsType.ReadPlpBytes(r) : TdsType.ReadShortBytes(r, Token == 0x25 || Token == 0x2D);
                case 0x63: case 0x23: case 0x22:
                    {
                        // A bulk load row gives a text pointer first; an RPC parameter gives the length at once.
                        int len = r.Int32();
                        if (len == -1) return null;
                        byte[] bytes = r.Bytes(len);
                        if (Token == 0x22) return bytes;
                        return Token == 0x63 ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(1252).GetString(bytes);
                    }
                case 0xF1:
                    {
                        byte[] bytes = TdsType.ReadPlpBytes(r);
                        return bytes == null ? null : Encoding.Unicode.GetString(bytes);
                    }
                default: throw new TsqlException(8009, "The incoming TDS stream has a value of type 0x" + Token.ToString("X2") + " that this server does not take.");
            }
        }
    }
}
