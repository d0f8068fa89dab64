// Stand-in for SQL Server: reads the fields of one TDS request message.
using System;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Reads integers and UTF-16 strings from one message buffer, moving the public Position past
    /// each field; OffsetString instead uses its offset as an index into the whole buffer and
    /// leaves Position alone.
    /// </summary>
    internal sealed class TdsReader
    {
        private readonly byte[] _data;
        public int Position;

        public TdsReader(byte[] data, int position = 0) { _data = data; Position = position; }

        public int Length => _data.Length;
        public bool AtEnd => Position >= _data.Length;
        public byte Byte() => _data[Position++];
        public int UInt16() { int v = _data[Position] | (_data[Position + 1] << 8); Position += 2; return v; }
        public int Int32() { int v = BitConverter.ToInt32(_data, Position); Position += 4; return v; }
        public uint UInt32() { uint v = BitConverter.ToUInt32(_data, Position); Position += 4; return v; }
        public long Int64() { long v = BitConverter.ToInt64(_data, Position); Position += 8; return v; }
        public ulong UInt64() { ulong v = BitConverter.ToUInt64(_data, Position); Position += 8; return v; }
        public byte[] Bytes(int count) { var b = new byte[count]; Array.Copy(_data, Position, b, 0, count); Position += count; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(_data, Position, chars * 2); Position += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string UsVarChar() => Unicode(UInt16());
        public byte Peek() => _data[Position];

        /// <summary>Reads a string of the LOGIN7 record: offset and length in characters, relative to the record's start.</summary>
        public string OffsetString(int fieldPosition)
        {
            int offset = _data[fieldPosition] | (_data[fieldPosition + 1] << 8);
            int length = _data[fieldPosition + 2] | (_data[fieldPosition + 3] << 8);
            return length == 0 ? "" : Encoding.Unicode.GetString(_data, offset, length * 2);
        }
    }
}
