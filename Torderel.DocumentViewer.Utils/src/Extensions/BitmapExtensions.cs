/*
 * GDI+ Bitmap helpers that encode an image to PNG bytes, paint a line of text onto a blank bitmap,
 * and make a resized copy. Each result is also handed to
 * ConversionProcessProblemAnalyzer.SaveFileToTemp with a label built from the class and method
 * name. Each run is wrapped in a TraceScope under its own op code.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using OpCodes = Torderel.DocumentViewer.OpCodes.BitmapExtensionsModule;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    using OpCodes = Torderel.DocumentViewer.OpCodes.BitmapExtensionsModule;

    public static class BitmapExtensions
    {
        public static byte[] ToBytes(this Bitmap bitmap)
        {
            using (new TraceScope(OpCodes.ToBytes, "#Analyze bitmap to bytes"))
            {
                using (var ms = new MemoryStream())
                {
                    // PNG is lossless, so the bytes reproduce the pixels exactly; the stream is
                    // disposed once ToArray has copied them out.
                    bitmap.Save(ms, ImageFormat.Png);
                    ms.Seek(0, SeekOrigin.Begin);
                    var bytes = ms.ToArray();
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bytes, $"{nameof(BitmapExtensions)}.{nameof(ToBytes)}",
                        ImageFormat.Png);
                    return bytes;
                }
            }
        }

        public static void AddText(this Bitmap bitmap, string text, Font font, int xMargin,
            int yMargin, TextRenderingHint textRenderingHint)
        {
            using (new TraceScope(OpCodes.AddText, "#Analyze bitmap adds text"))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Clearing to white wipes whatever the bitmap held before, so the result is
                    // the text alone on a white background, not text laid over an existing image.
                    graphics.Clear(Color.White);
                    graphics.TextRenderingHint = textRenderingHint;
                    // The margins are the pixel offset of the text's top-left corner from the
                    // bitmap's top-left corner.
                    graphics.DrawString(text, font, Brushes.Black, xMargin, yMargin);
                    graphics.Save();
                    
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bitmap,
                        $"{nameof(BitmapExtensions)}.{nameof(AddText)}");
                }
            }
        }
        
        public static Bitmap CloneScaled(this Image bitmap, int width, int height)
        {
            // The new bitmap belongs to the caller, who must dispose it; the source image is only
            // read.
            var bmap = new Bitmap(width, height);
            using (new TraceScope(OpCodes.CloneScaled, "#Analyze bitmap CloneScaled"))
            {
                using (Graphics graphics = Graphics.FromImage(bmap))
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    // The whole source is stretched to exactly width × height, so a different
                    // aspect ratio distorts it: a 200 × 100 image scaled to 100 × 100 is squeezed
                    // to half its width.
                    graphics.DrawImage(bitmap, 0, 0, width, height);
                }
            }

            ConversionProcessProblemAnalyzer.SaveFileToTemp(bmap, $"{nameof(BitmapExtensions)}.{nameof(CloneScaled)}");

            return bmap;
        }
    }
}
