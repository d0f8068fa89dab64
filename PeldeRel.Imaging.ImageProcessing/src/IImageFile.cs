/*
 * Gives read access to one loaded raster image: page count, size and resolution. Each page can be
 * returned as a new MemoryStream or written into a stream the caller supplies, and both ways
 * report the page's format.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

namespace PeldeRel.Imaging.ImageProcessing
{
    public interface IImageFile : IDisposable
    {
        int PageCount { get; }

        int Height { get; }

        int Width { get; }

        float HorizontalResolution { get; }

        float VerticalResolution { get; }

        /// <summary>
        /// Specifies that leading TIF is a MultiPage file
        /// </summary>
        bool TiffIsMultiPage { get; }

        MemoryStream PageAsStream(int pageIndex, out ImageFormat imageFormat);

        void StreamPage(int pageIndex, Stream outputStream, out ImageFormat imageFormat);
    }
}
