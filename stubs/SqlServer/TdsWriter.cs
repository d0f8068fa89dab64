// Stand-in for SQL Server: builds one TDS response message and sends it in packets of the negotiated size.
using System;
using System.IO;
using System.Text;

namespace SqlServer
{
    internal sealed class TdsWriter
    {
        private readonly MemoryStream _buffer = new MemoryStream();

        public void Byte(int value) => _buffer.WriteByte((byte)value);
        public void Bytes(byte[] value) => _buffer.Write(value, 0, value.Length);
        public void UInt16(int value) { Byte(value & 0xFF); Byte((value >> 8) & 0xFF); }
        public void Int32(int value) => Bytes(BitConverter.GetBytes(value));
        public void UInt32(uint value) => Bytes(BitConverter.GetBytes(value));
        public void Int64(long value) => Bytes(BitConverter.GetBytes(value));
        public void UInt16BigEndian(int value) { Byte((value >> 8) & 0xFF); Byte(value & 0xFF); }

        /// <summary>Text as UCS-2 with a one-byte length in characters.</summary>
        public void BVarChar(string value) { value = value ?? ""; Byte(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        /// <summary>Text as UCS-2 with a two-byte length in characters.</summary>
        public void UsVarChar(string value) { value = value ?? ""; UInt16(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        public long Position => _buffer.Length;

        /// <summary>Patches a two-byte length at the given position.</summary>
        public void PatchUInt16(long position, int value)
        {
            var bytes = _buffer.GetBuffer();
            bytes[position] = (byte)(value & 0xFF);
            bytes[position + 1] = (byte)((value >> 8) & 0xFF);
        }

        public void Send(Stream stream, byte packetType, int packetSize)
        {
            var data = _buffer.ToArray();
            int payload = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(payload, data.Length - offset);
                bool last = offset + length >= data.Length;
                var header = new byte[8];
                header[0] = packetType;
                header[1] = (byte)(last ? 1 : 0);
                header[2] = (byte)(((length + 8) >> 8) & 0xFF);
                header[3] = (byte)((length + 8) & 0xFF);
                // Header bytes 4 and 5 stay zero, where SQL Server writes the session's SPID into
                // each response packet.
                header[6] = packetId++;
                stream.Write(header, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            } while (offset < data.Length);
            stream.Flush();
            _buffer.SetLength(0);
        }
    }
}
