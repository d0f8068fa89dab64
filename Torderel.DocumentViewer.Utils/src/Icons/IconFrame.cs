/*
 * Reads one 16-byte directory entry of an ICO file from the current stream position and keeps its
 * fields.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils.Icons
{
    /// <summary>
    /// Ein Frame innerhalb einer ICO.
    /// <para>
    /// Vorlage für diese Klasse ist die Microsoft .ICO Spezifikation :
    /// http://www.fileformat.info/format/ico/spec/E1488825E70345C99D0A0F7F3B5D441F/view.htm
    /// </para>
    /// </summary>
    internal class IconFrame
    {
        public byte Width { get; set; }

        public byte Height { get; set; }

        public byte ColorCount { get; set; }

        public byte Reserved { get; set; }

        public short Planes { get; set; }

        public short BitCount { get; set; }

        public int BytesInRes { get; set; }

        public int ImageOffset { get; set; }

        /// <summary>
        /// Reads 4 bytes, two shorts and two ints in little-endian order, which advances the stream
        /// by 16 bytes so consecutive calls read consecutive entries. The reader is not disposed,
        /// which leaves the stream open.
        /// </summary>
        public IconFrame(MemoryStream icoStream)
        {
            var br = new BinaryReader(icoStream);
            Width = br.ReadByte();
            Height = br.ReadByte();
            ColorCount = br.ReadByte();
            Reserved = br.ReadByte();
            Planes = br.ReadInt16();
            BitCount = br.ReadInt16();
            BytesInRes = br.ReadInt32();
            ImageOffset = br.ReadInt32();
        }
    }
}
