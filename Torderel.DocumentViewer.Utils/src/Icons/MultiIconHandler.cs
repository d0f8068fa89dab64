/*
 * Parses an icon's ICO data to pick one of its frames by width and colour depth, then rebuilds
 * that frame as a single-image icon. The constructor saves the icon into a memory stream and reads
 * the header and all directory entries from it in sequence. GetBestFittingFrameAsIcon later reads
 * image bytes from that same stream, so it must be called before Dispose. Dispose releases only
 * the stream and leaves SourceIcon to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Torderel.DocumentViewer.Utils.Icons
{
    /// <summary>
    /// Erzeugt die Möglichkeit, vorhandene Frames innerhalb einer .ICO auszulesen
    /// </summary>
    internal class MultiIconHandler : IDisposable
    {
        public Icon SourceIcon { get; private set; }

        public MemoryStream IconStream { get; private set; }

        internal IconHeader TheIconHeader { get; private set; }

        internal List<IconFrame> IconFrames { get; private set; }

        public MultiIconHandler(Icon sourceIcon)
        {
            SourceIcon = sourceIcon;
            IconStream = new MemoryStream();
            sourceIcon.Save(IconStream);
            // Rewinding makes the header read start at the beginning. That read leaves the
            // position at the first entry, and each frame read then moves on by 16 bytes.
            IconStream.Position = 0;

            TheIconHeader = new IconHeader(IconStream);
            IconFrames = new List<IconFrame>();

            for (var i = 0; i < TheIconHeader.Count; i++)
            {
                IconFrames.Add(new IconFrame(IconStream));
            }
        }

        /// <summary>
        /// Versucht zu der übergebenen Größe einen entsprechenden Frame aus der ICO-Datei zu ermitteln.
        /// Ist kein entsprechender Eintrag in der Resource vorhanden, wird das Icon binär skaliert.
        /// </summary>
        public Icon GetBestFittingFrameAsIcon(Size targetFrameSize)
        {
            // Picks the highest colour depth among frames at least as wide as the target, not the
            // closest size, and ignores height. For example, frames of 16px/32bpp, 32px/32bpp and
            // 48px/8bpp with a target of 24 give the 32px frame. Frames with equal depth keep
            // their file order.
            var bestFittingFrame = IconFrames.OrderByDescending(i => i.BitCount)
                                             .Where(item => item.Width >= targetFrameSize.Width)
                                             .FirstOrDefault();

            if (bestFittingFrame != null)
            {
                return ConvertFrameToIcon(bestFittingFrame);
            }

            return new Icon(SourceIcon, targetFrameSize);
        }

        private Icon ConvertFrameToIcon(IconFrame frame)
        {
            using (var newIcoStream = new MemoryStream())
            {
                var bw = new BinaryWriter(newIcoStream);
                const short imageCount = 1;
                // A single-image file needs 6 header bytes plus one 16-byte entry, so its image
                // data begins at offset 22.
                const int imageOffset = 22;

                bw.Write(TheIconHeader.Reserved);
                bw.Write(TheIconHeader.Type);
                bw.Write(imageCount);
                bw.Write(frame.Width);
                bw.Write(frame.Height);
                bw.Write(frame.ColorCount);
                bw.Write(frame.Reserved);
                bw.Write(frame.Planes);
                bw.Write(frame.BitCount);
                bw.Write(frame.BytesInRes);
                bw.Write(imageOffset);

                var imgBytes = new byte[frame.BytesInRes];
                IconStream.Position = frame.ImageOffset;
                IconStream.Read(imgBytes, 0, frame.BytesInRes);
                bw.Write(imgBytes);
                bw.Flush();
                newIcoStream.Position = 0;

                return new Icon(newIcoStream, frame.Width, frame.Height);
            }
        }

        public void Dispose()
        {
            if (IconStream == null)
            {
                return;
            }

            IconStream.Dispose();
            IconStream = null;
        }
    }
}
