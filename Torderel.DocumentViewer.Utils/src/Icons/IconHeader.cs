/*
 * Reads the 6-byte header of an ICO or CUR stream: the reserved word, the type and the number of
 * directory entries.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils.Icons
{
    /// <summary>
    /// Der Header für eine Icon-Datei (.ICO, .CUR).
    /// Zu jeder Datei gibt es einen IconHeader und n IconFrames
    /// <para>Vorlage für diese Klasse ist die Microsoft .ICO Spezifikation :
    /// http://www.fileformat.info/format/ico/spec/E1488825E70345C99D0A0F7F3B5D441F/view.htm</para>
    /// </summary>
    internal class IconHeader
    {
        public short Reserved { get; set; }

        public short Type { get; set; }

        public short Count { get; set; }

        /// <summary>
        /// Leaves the stream positioned at the first directory entry, which MultiIconHandler relies
        /// on when it reads Count entries next.
        /// </summary>
        public IconHeader(MemoryStream icoStream)
        {
            var br = new BinaryReader(icoStream);
            Reserved = br.ReadInt16();
            Type = br.ReadInt16();
            Count = br.ReadInt16();
        }
    }
}
