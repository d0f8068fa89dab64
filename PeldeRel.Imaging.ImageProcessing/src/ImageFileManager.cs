/*
 * Checks file types by extension and sends split, merge and rotate requests to a PDF or an image
 * handler. Split writes each page of a multi-page TIFF or PDF next to the source as name_N.ext.
 * Every page is staged in a randomly named temp file first, and a single-page input yields an
 * empty list. Merge and rotate choose their handler from the first file or the source extension,
 * and image rotation is handed to ViewerImageRotate. An in-place PDF rotation saves to a
 * GUID-named sibling and swaps it in for the source afterwards. Before PDFs are changed,
 * PdfFilesSupportModifications opens each one and reports the first property that rules it out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PeldeRel.Imaging.ImageProcessing
{
    /// <summary>
    /// Describes an interface for handling image files.
    /// </summary>
    [Torderel.Framework.PlugInModel.Service(typeof (IImageFileManager))]
    public class ImageFileManager : IImageFileManager
    {
        /// <summary>
        /// Checks whether a file extension references an image file that can contain multiple pages.
        /// </summary>
        /// <param name="fileExtension">The file extension, for example ".tif" or ".pdf".</param>
        /// <value><c>true</c> if the file extension references a multi-page image (most likely a TIF or PDF file); otherwise, <c>false</c>.</value>
        public bool IsMultiPageDocumentFileExtension(string fileExtension)
        {
            // Only the exact extensions .tif, .tiff and .pdf count, compared ordinally and
            // ignoring case. The argument must include the dot, so "pdf" gives false.
            return IsTiffFileExtension(fileExtension) || IsPdfFileExtension(fileExtension);
        }

        /// <summary>
        /// Thin wrapper over ImageFile.FromFile; the returned image is disposable and belongs to
        /// the caller.
        /// </summary>
        public IImageFile LoadImageFromFile(string fileName)
        {
            return ImageFile.FromFile(fileName);
        }

        /// <summary>
        /// The loader reads from the stream and moves its position, which is why SplitImageInMemory
        /// seeks back to 0 before copying the raw bytes.
        /// </summary>
        public IImageFile LoadImageFromStream(Stream stream)
        {
            return ImageFile.FromStream(stream);
        }

        /// <summary>
        /// Opens a TORDEREL annotation file from file and returns a reference to the encapsulated PDF file.
        /// </summary>
        /// <param name="fileName">The path-name of the file to be loaded.</param>
        /// <param name="loadInMemory">Indicates whether the file content is to be loaded into memory instead of reading it from file with each page access.</param>
        /// <returns>Returns a reference to the PDF file.</returns>
        /// <exception cref="Torderel.Framework.FileNotFoundException">
        /// If the file specified does not exist.
        /// </exception>
        /// <exception cref="Torderel.Framework.ArgumentNullException">
        /// If <paramref name="fileName"/> is <c>null</c> orempty.
        /// </exception>
        public IPdfFile LoadPdfFromFile(string fileName, bool loadInMemory)
        {
            // RotatePdf and PdfFileSupportModification call this with loadInMemory false.
            return PdfFile.FromFile(fileName, loadInMemory);
        }


        /// <summary>
        /// Opens a TORDEREL annotation file from a stream and returns a reference to the encapsulated PDF file.
        /// </summary>
        /// <param name="stream">The stream to be loaded.</param>
        /// <returns>Returns a reference to the PDF file.</returns>
        /// <exception cref="Torderel.Framework.ArgumentNullException">
        /// If <paramref name="stream"/> is <c>null</c>.
        /// </exception>
        public IPdfFile LoadPdfFromStream(Stream stream)
        {
            // SplitPdf passes a FileStream that it keeps open until every page has been written.
            return PdfFile.FromStream(stream);
        }

        /// <summary>
        /// Splits a PDF- or TIF-file.
        /// </summary>
        /// <param name="fileName">File to split</param>
        /// <returns>List of file-name with path</returns>
        /// <exception cref="IOException">
        /// If file can not be loaded to memory to splitted.
        /// </exception>
        /// <exception cref="Torderel.Framework.ArgumentOutOfRangeException">
        /// If the file is not a valid tiff-file
        /// </exception>
        /// <exception cref="Torderel.Framework.ArgumentNullException">
        /// If <paramref name="fileName"/> points to a non-existing file.
        /// </exception>
        public IList<string> Split(string fileName)
        {
            // Null and empty names give an empty list rather than an exception, the same result as
            // an unsupported type or a single-page file.
            if (string.IsNullOrEmpty(fileName))
            {
                // Empty-string is meaningless
                return new List<string>();
            }

            // The extension alone decides the route: "a.TIFF" goes to SplitImage and "a.Pdf" to
            // SplitPdf. A .jpg or extensionless name falls through to an empty list without the
            // file being opened.
            if (IsTif(fileName))
            {
                /* split tiff */
                return SplitImage(fileName);
            }
            else if (IsPdf(fileName))
            {
                /* split pdf */
                return SplitPdf(fileName);
            }
            else
            {
                /* not supported type */
                return new List<string>();
            }
        }

        /// <summary>
        /// Splits a TIF-file.
        /// </summary>
        /// <param name="fileName">File to split</param>
        public IList<byte[]> SplitImageInMemory(string fileName)
        {
            // No extension check is made here; the file goes straight to the image loader, and the
            // pages come back as byte arrays without any files being written.
            IList<byte[]> byteArrays = new List<byte[]>();

            // FileShare.Read lets other readers keep the file open. The nested using blocks
            // dispose the image before the stream it reads from.
            var fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (fileStream)
            {
                using (IImageFile imageFile = LoadImageFromStream(fileStream))
                {
                    // A single-page TIFF comes back as one element holding the whole file's bytes,
                    // unchanged.
                    if (imageFile.TiffIsMultiPage == false)
                    {
                        byteArrays.Add(GetFileAsByteArray(fileStream));
                        return byteArrays;
                    }

                    // The PageCount > 1 guard repeats the multi-page test. For a three-page TIFF,
                    // indexes 0, 1 and 2 are read and the list gets three arrays in page order.
                    for (var iPage = 0; iPage < imageFile.PageCount && imageFile.PageCount > 1; iPage++)
                    {
                        ImageFormat saveFormat;
                        // The page index is passed zero-based here, while SplitPdf passes iPage +
                        // 1. saveFormat is required by the signature but not read.
                        var streamTmp = imageFile.PageAsStream(iPage, out saveFormat);
                        byteArrays.Add(streamTmp.ToArray());
                    }
                }
            }

            return byteArrays;
        }

        /// <summary>
        /// Only the first name decides the route. A .pdf first name goes to MergePdfs, and anything
        /// else, including an unknown extension, goes to the TIFF merger. FilesSupportMerge applies
        /// the same first-file rule and also checks that every name matches.
        /// </summary>
        public MergeResult Merge(IList<string> fileNames, string destinationFileName)
        {
            if (fileNames == null || !fileNames.Any())
            {
                // Nothing to merge.
                return MergeResult.None;
            }

            var firstFileName = fileNames.First();
            if (IsPdf(firstFileName))
            {
                return MergePdfs(fileNames, destinationFileName);
            }

            return MergeImages(fileNames, destinationFileName);
        }

        /// <summary>
        /// Rotates the image using the specified degrees.
        /// </summary>
        /// <param name="sourceFile">PDF or TIF-File to rotate.</param>
        /// <param name="targetFile">PDF or TIF-File to write rotated image to.</param>
        /// <param name="pageRotationAngle">Degress to rotate.</param>
        /// <param name="rotateInfo">Additional information about the rotation.</param>
        /// <returns></returns>
        /// <exception cref="Torderel.Framework.ArgumentNullException">
        /// If <paramref name="sourceFile"/> or <paramref name="targetFile"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="FileNotFoundException">
        /// If the <paramref name="sourceFile"/> does not exist.
        /// </exception>
        /// <exception cref="Torderel.Framework.ArgumentException">
        /// If the <paramref name="sourceFile"/> refer to an unknown file-type.
        /// </exception>
        public ConvertErrorCodes Rotate(string sourceFile, string targetFile, List<PageRotation> pageRotationAngle, ref string rotateInfo)
        {
            // Only null or empty is rejected here; existence and file type are checked later on
            // the PDF or image path.
            if (string.IsNullOrEmpty(sourceFile))
            {
                return ConvertErrorCodes.F_INPUT;
            }

            // Anything not ending in .pdf, including .jpg, .tif and unknown types, takes the image
            // path. That path reports WRONG_FILE_TYPE for extensions it does not know.
            if (IsPdf(sourceFile))
            {
                return RotatePdf(sourceFile, targetFile, pageRotationAngle, ref rotateInfo);
            }
            else
            {
                return RotateImage(sourceFile, targetFile, pageRotationAngle, ref rotateInfo);
            }
        }

        /// <summary>
        /// Maps degrees to a quarter turn using 90-degree buckets centred on 0, 90, 180 and 270:
        /// 100 gives Rotate90FlipNone and 200 gives Rotate180FlipNone. Input is not reduced modulo
        /// 360, so negative angles, 315 and above, and values such as 450 all give
        /// RotateNoneFlipNone.
        /// </summary>
        public RotateFlipType RotateFlipTypeFromAngle(int angle)
        {
            var rotation = RotateFlipType.RotateNoneFlipNone;
            if (angle < 45)
            {
                rotation = RotateFlipType.RotateNoneFlipNone;
            }
            else
            {
                if (angle < 135)
                {
                    rotation = RotateFlipType.Rotate90FlipNone;
                }
                else
                {
                    if (angle < 225)
                    {
                        rotation = RotateFlipType.Rotate180FlipNone;
                    }
                    else
                    {
                        // There is no else branch, so an angle of 315 or more keeps the initial
                        // RotateNoneFlipNone.
                        if (angle < 315)
                        {
                            rotation = RotateFlipType.Rotate270FlipNone;
                        }
                    }
                }
            }

            return rotation;
        }

        /// <summary>
        /// Split support means every name ends in .tif, .tiff or .pdf; a null or empty list gives
        /// false.
        /// </summary>
        public bool FilesSupportSplit(IList<string> fileNames)
        {
            return FilesSupportModification(fileNames);
        }

        public bool FilesSupportMerge(IList<string> fileNames)
        {
            if (fileNames == null || !fileNames.Any())
            {
                return false;
            }

            // As in Merge, the first file fixes the family, and mixing PDFs with images is
            // rejected either way. TIFF and JPEG may be mixed because both go to
            // ImageFile.TiffMergeFiles.
            var firstFile = fileNames.First();
            if (IsPdf(firstFile))
            {
                // PDFs are only supported if they are all PDF.
                return fileNames.All(IsPdf);
            }
            else
            {
                // Images are only supported if they are all TIF or JPG.
                return fileNames.All(x => IsTif(x) || IsOtherImage(x));
            }
        }

        /// <summary>
        /// Rotation also accepts .jpg and .jpeg, which ViewerImageRotate handles alongside TIFF,
        /// while PDFs go to RotatePdf.
        /// </summary>
        public bool FilesSupportRotate(IList<string> fileNames)
        {
            return FilesSupportRotationModification(fileNames);
        }

        /// <summary>
        /// Every file is opened and checked, and the loop does not stop at the first failure, so
        /// Details lists each rejected file with its reason. Names are not filtered by extension;
        /// each is handed to the PDF loader. A null list returns the fresh result untouched.
        /// </summary>
        public DocumentValidationResult PdfFilesSupportModifications(IList<string> fileNames)
        {
            var succeed = new DocumentValidationResult();
            if (fileNames == null)
            {
                return succeed;
            }

            foreach (var fileName in fileNames)
            {
                var error = PdfFileSupportModification(fileName);
                if (error != ErrorCode.NO_ERROR)
                {
                    succeed.Success = false;
                    succeed.Details.Add(new KeyValuePair<string, ErrorCode>(fileName, error));
                }
            }

            return succeed;
        }

        private static byte[] GetFileAsByteArray(FileStream fileStream)
        {
            // Rewinds because loading the image has already advanced the stream.
            fileStream.Seek(0, SeekOrigin.Begin);
            var totalBytes = 0;
            var lengthToRead = (int) fileStream.Length;
            var fileInBytes = new byte[fileStream.Length];

            // Read may return fewer bytes than requested, so the loop keeps filling from the next
            // offset until the whole length is read or Read returns 0 at end of stream. The int
            // cast limits this to files under 2 GB.
            while (totalBytes < fileStream.Length)
            {
                var bytesRead = fileStream.Read(fileInBytes, totalBytes, lengthToRead);

                if (bytesRead == 0)
                {
                    break;
                }

                lengthToRead -= bytesRead;
                totalBytes += bytesRead;
            }

            return fileInBytes;
        }

        private static bool IsPdfFileExtension(string fileExtension)
        {
            return string.Compare(fileExtension, ".pdf", StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static bool IsTiffFileExtension(string fileExtension)
        {
            return string.Compare(fileExtension, ".tif", StringComparison.OrdinalIgnoreCase) == 0 ||
                   string.Compare(fileExtension, ".tiff", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Only .jpg and .jpeg count; other raster extensions such as .png are recognised by no
        /// check in this class.
        /// </summary>
        private static bool IsOtherImageFileExtension(string fileExtension)
        {
            return string.Compare(fileExtension, ".jpg", StringComparison.OrdinalIgnoreCase) == 0 ||
                   string.Compare(fileExtension, ".jpeg", StringComparison.OrdinalIgnoreCase) == 0;
        }
        
        private bool FilesSupportModification(IList<string> fileNames)
        {
            if (fileNames == null || !fileNames.Any())
            {
                return false;
            }

            return fileNames.All(x => IsTif(x) || IsPdf(x));
        }

        private bool FilesSupportRotationModification(IList<string> fileNames)
        {
            if (fileNames == null || !fileNames.Any())
            {
                return false;
            }

            return fileNames.All(x => IsTif(x) || IsPdf(x) || IsOtherImage(x));
        }

        private bool IsPdf(string filename)
        {
            return IsExtension(filename, IsPdfFileExtension);
        }

        private bool IsTif(string filename)
        {
            return IsExtension(filename, IsTiffFileExtension);
        }

        private bool IsOtherImage(string filename)
        {
            return IsExtension(filename, IsOtherImageFileExtension);
        }

        /// <summary>
        /// Path.GetExtension returns the last dot and what follows, so "C:\in\scan.page1.TIFF"
        /// gives ".TIFF", which the case-insensitive predicates accept. Names without a dot, or
        /// ending in one, give an empty extension and are rejected before the predicate runs.
        /// </summary>
        private static bool IsExtension(string filename, Func<string, bool> function)
        {
            // test the filename, like it was a path
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            var extension = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(extension))
            {
                return false;
            }

            return function(extension); // it is already checked to be not null
        }

        private IList<string> SplitImage(string fileName)
        {
            var splittedFiles = new List<string>();

            // The source stays open with FileShare.Read until SplitTif has written every page, so
            // other processes cannot write to it during the split.
            using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // GetDirectoryName returns null for a root path. Falling back to an empty string
                // makes Path.Combine place the pages relative to the current directory.
                string filePath = Path.GetDirectoryName(fileName) ?? string.Empty;
                string fileExtension = Path.GetExtension(fileName);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);

                SplitTif(filePath, fileNameWithoutExtension, fileExtension, fileStream, splittedFiles);
            }

            return splittedFiles;
        }

        private IList<string> SplitPdf(string fileName)
        {
            var splittedFiles = new List<string>();

            using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                string filePath = Path.GetDirectoryName(fileName) ?? string.Empty;
                string fileExtension = Path.GetExtension(fileName);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);

                SplitPdf(filePath, fileNameWithoutExtension, fileExtension, fileStream, splittedFiles);
            }

            return splittedFiles;
        }

        private void SplitTif(string path, string fileNameWithoutExtension, string fileExtension, FileStream fileStream, List<string> splittedFiles)
        {
            using (IImageFile imageFile = LoadImageFromStream(fileStream))
            {
                // A single-page TIFF returns without adding anything, so Split reports no files
                // for it.
                if (imageFile.TiffIsMultiPage == false)
                {
                    return;
                }

                for (var iPage = 0; iPage < imageFile.PageCount && imageFile.PageCount > 1; iPage++)
                {
                    // Each page is first written under a random name in the temp folder. It gets
                    // its final name only after its output stream is closed, so the final name is
                    // never used for a partly written page.
                    string filenameTemp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    using (var streamFileOut = new FileStream(filenameTemp, FileMode.Create, FileAccess.Write, FileShare.None, 4096))
                    {
                        ImageFormat saveFormat;
                        imageFile.StreamPage(iPage, streamFileOut, out saveFormat);
                    }

                    // Page numbers in names are one-based: index 0 of "scan.tif" becomes
                    // "scan_1.tif" in the source folder, keeping the source extension's spelling.
                    string nameSplittedFile = string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", fileNameWithoutExtension, iPage + 1, fileExtension);
                    string nameTempFile = Path.Combine(path, nameSplittedFile);

                    // File.Move throws IOException if the target already exists, for example when
                    // pieces from an earlier split are still there. The exception propagates out
                    // of Split.
                    try
                    {
                        File.Move(filenameTemp, nameTempFile);
                    }
                    catch
                    {
                        File.Delete(filenameTemp);
                        throw;
                    }
                    splittedFiles.Add(nameTempFile);
                }
            }
        }

        private void SplitPdf(string filePath, string fileNameWithoutExtension, string fileExtension, FileStream fileStream, List<string> splittedFiles)
        {
            using (IPdfFile pdfFile = LoadPdfFromStream(fileStream))
            {
                // Unlike SplitTif there is no multi-page flag here; the PageCount > 1 guard alone
                // makes a one-page PDF produce no files.
                for (var iPage = 0; iPage < pdfFile.PageCount && pdfFile.PageCount > 1; iPage++)
                {
                    string filenameTemp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    // GetPageAsPdf receives the one-based page number, and its result is disposed
                    // once the page has been copied to the temp file.
                    using (var pageFileStream = pdfFile.GetPageAsPdf(iPage + 1))
                    {
                        using (var streamFileOut = new FileStream(filenameTemp, FileMode.Create, FileAccess.Write, FileShare.None, 4096))
                        {
                            pageFileStream.Stream(streamFileOut);
                        }
                    }

                    string nameSplittedFile = string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", fileNameWithoutExtension, iPage + 1, fileExtension);
                    string nameTempFile = Path.Combine(filePath, nameSplittedFile);

                    try
                    {
                        File.Move(filenameTemp, nameTempFile);
                    }
                    catch
                    {
                        File.Delete(filenameTemp);
                        throw;
                    }
                    splittedFiles.Add(nameTempFile);
                }
            }
        }

        private MergeResult MergeImages(IList<string> fileNames, string destinationFileName)
        {
            // There is no type check here: every name, TIFF or JPEG, is passed to
            // ImageFile.TiffMergeFiles together with the destination.
            return ImageFile.TiffMergeFiles(fileNames.ToArray(), destinationFileName);
        }

        private MergeResult MergePdfs(IList<string> fileNames, string destinationFileName)
        {
            // Merge routes here on the first name only, so the remaining names are checked now. A
            // single non-PDF makes the merge return WrongArgument before any file is opened.
            if (fileNames.All(IsPdf))
            {
                return PdfFile.MergeFiles(fileNames, destinationFileName);
            }
            
            return MergeResult.WrongArgument;
        }

        private ConvertErrorCodes RotateImage(string sourceFile, string targetFile, List<PageRotation> pageRotationAngle, ref string rotateInfo)
        {
            // ViewerImageRotate holds no instance state, so a new one per call is enough.
            var viewerImageRotate = new ViewerImageRotate();
            return viewerImageRotate.RotateImage(sourceFile, targetFile, pageRotationAngle, ref rotateInfo);
        }

        private ConvertErrorCodes RotatePdf(string sourceFile, string targetFile, List<PageRotation> pageRotationAngle, ref string rotateInfo)
        {
            // The source must exist and have a directory part, so a bare "a.pdf" is refused with
            // F_INPUT even if it exists in the current folder. The target also needs a directory,
            // otherwise the result is CANT_WRITE.
            if (string.IsNullOrEmpty(sourceFile) || File.Exists(sourceFile) == false || String.IsNullOrEmpty(Path.GetDirectoryName(sourceFile)))
            {
                return ConvertErrorCodes.F_INPUT;
            }

            if (string.IsNullOrEmpty(targetFile) || string.IsNullOrEmpty(Path.GetDirectoryName(targetFile)))
            {
                return ConvertErrorCodes.CANT_WRITE;
            }

            // In-place means an exact, case-sensitive string match, so "C:\a.pdf" and "c:\A.pdf"
            // are treated as different paths.
            var isInPlaceEdit = sourceFile == targetFile;
            using (IPdfFile pdfFile = LoadPdfFromFile(sourceFile, false))
            {
                // With no rotations, a distinct target gets an unchanged copy through SaveAs. An
                // in-place request returns O_NOSUCCESS and leaves the source as it is.
                if (pageRotationAngle == null || pageRotationAngle.Count == 0)
                {
                    if (isInPlaceEdit)
                    {
                        return ConvertErrorCodes.O_NOSUCCESS;
                    }

                    return pdfFile.SaveAs(targetFile) ? ConvertErrorCodes.O_SUCCESS : ConvertErrorCodes.F_DATA;
                }

                // Rotations are applied in list order to the loaded document. The first page whose
                // call returns false, or sets any text in rotationInfo even with a true result,
                // aborts with F_DATA before anything is saved. rotateInfo then names that
                // PageRotation and the message.
                foreach (var pageRotation in pageRotationAngle)
                {
                    var rotationInfo = string.Empty;
                    var rotateResult = pdfFile.RotatePage(pageRotation.PageNumber, pageRotation.RotationAngle, ref rotationInfo);
                    if (string.IsNullOrEmpty(rotationInfo) == false || rotateResult == false)
                    {
                        rotateInfo = string.Format("{0} - {1}", pageRotation, rotationInfo);
                        return ConvertErrorCodes.F_DATA;
                    }
                }

                // Finished rotating 
                // if it is in-place-edit, we need to change the filename, so we will not overwrite the target of the source-file
                if (isInPlaceEdit)
                {
                    // The rotated document is saved to a sibling named with a new GUID and the
                    // source's extension, because pdfFile was loaded from the source without
                    // loadInMemory and is still in use.
                    string targetPath = Path.GetDirectoryName(sourceFile);
                    targetFile = Path.Combine(targetPath, Guid.NewGuid().ToString() + Path.GetExtension(sourceFile));
                }

                if (pdfFile.SaveAs(targetFile) == false)
                {
                    return ConvertErrorCodes.F_DATA;
                }
            }

            // The swap runs only after the using block has disposed pdfFile. The source is deleted
            // and the rotated copy renamed to the source name.
            if (isInPlaceEdit)
            {
                File.Delete(sourceFile);
                File.Move(targetFile, sourceFile);
            }
            return ConvertErrorCodes.O_SUCCESS;
        }

        /// <summary>
        /// The checks run in a fixed order and the first hit is returned, so an encrypted, signed
        /// PDF reports only IS_SECURED. Any exception, such as a file that cannot be loaded,
        /// becomes ErrorCode.DEFAULT instead of propagating.
        /// </summary>
        private ErrorCode PdfFileSupportModification(string fileName)
        {
            try
            {
                // This works on Windows Desktop, maybe not for Windows-Store-Apps (DMS-Client is WinForms)
                using (IPdfFile pdfFile = LoadPdfFromFile(fileName, false))
                {
                    if (pdfFile.IsEncrypted || pdfFile.IsSecured)
                    {
                        return ErrorCode.IS_SECURED;
                    }

                    if (pdfFile.IsPortfolio)
                    {
                        return ErrorCode.IS_PDF_PORTFOLIO;
                    }

                    // One embedded file is tolerated; two or more reject the document.
                    if (pdfFile.EmbeddedFileCount > 1)
                    {
                        return ErrorCode.HAS_EMBEDDED_FILES;
                    }

                    if (pdfFile.IsSigned)
                    {
                        return ErrorCode.IS_SIGNED;
                    }

                    if (pdfFile.IsForm)
                    {
                        return ErrorCode.IS_PDF_FORM;
                    }

                    // Only PdfAConformance values from 1 to 8 count as IS_PDF_A; 0 and anything 9
                    // or above pass this check.
                    if (0 < pdfFile.PdfAConformance && pdfFile.PdfAConformance < 9)
                    {
                        return ErrorCode.IS_PDF_A;
                    }

                    if (pdfFile.IsPdfE)
                    {
                        return ErrorCode.IS_PDF_E;
                    }

                    if (pdfFile.IsPdfX)
                    {
                        return ErrorCode.IS_PDF_X;
                    }

                    if (pdfFile.IsPdfUa)
                    {
                        return ErrorCode.IS_PDF_UA;
                    }

                    if (pdfFile.IsPdfVt)
                    {
                        return ErrorCode.IS_PDF_VT;
                    }

                    return ErrorCode.NO_ERROR;
                }
            }
            catch (Exception)
            {
                return ErrorCode.DEFAULT;
            }
        }
    }
}
