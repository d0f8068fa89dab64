/*
 * Gives access to one loaded PDF: page count, size, resolution, metadata, embedded files, and
 * flags such as signed, form, portfolio or PDF/A conformance that show whether it may be changed.
 * RotatePage changes pages, and SaveAs or Stream then writes out the result. GetPageAsPdf returns
 * a single page as its own disposable IPdfFile.
 */
using System;
using System.Drawing;
using System.IO;

namespace PeldeRel.Imaging.ImageProcessing
{
    public interface IPdfFile : IDisposable
    {
        int PageCount { get; }

        int PdfAConformance { get; }

        int EmbeddedFileCount { get; }

        string MetaData { get; }

        /// <returns>empty string if it fails</returns>
        string GetEmbeddedFileName(int index);

        /// <returns>-1 if it fails</returns>
        int GetEmbeddedFileSize(int index);

        /// <summary>
        /// data is passed by reference, so the method can replace the caller's array.
        /// </summary>
        bool ExtractEmbeddedFile(int index, ref byte[] data);

        IPdfFile GetPageAsPdf(int pageIndex);

        void Stream(Stream outputStream);

        float Height { get; }

        float Width { get; }

        float HorizontalResolution { get; }

        float VerticalResolution { get; }

        /// <summary>
        /// specified if PDF contains only an image that covers the entire page
        /// </summary>
        bool IsPageImage { get; }

        bool IsEncrypted { get; }

        /// <returns>true if rotation was successful</returns>
        bool RotatePage(int page, RotateFlipType rotationAngle, ref string rotationInfoLog);

        bool SaveAs(string targetFileName);

        bool IsSigned { get; }

        bool IsForm { get; }

        bool IsPortfolio { get; }

        bool IsPdfE { get; }

        bool IsPdfX { get; }

        bool IsPdfVt { get; }

        bool IsPdfUa { get; }

        bool IsSecured { get; }
    }
}
