/*
 * Entry point of the imaging component. It loads images and PDFs as IImageFile or IPdfFile
 * objects, splits a file into temporary page files or in-memory byte arrays, merges files into one
 * destination and rotates pages. The FilesSupport checks and PdfFilesSupportModifications let
 * callers test files before acting on them, and the last one returns ErrorCode reasons in a
 * DocumentValidationResult.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace PeldeRel.Imaging.ImageProcessing
{
    public interface IImageFileManager
    {
        /// <summary>
        /// specifies fileExtension is a multipage file type
        /// </summary>
        /// <param name="fileExtension">file type</param>
        bool IsMultiPageDocumentFileExtension(string fileExtension);

        /// <summary>
        /// The returned objects implement IDisposable and should be disposed by the caller.
        /// </summary>
        IImageFile LoadImageFromFile(string fileName);

        IImageFile LoadImageFromStream(Stream stream);

        /// <param name="loadInMemory">
        /// Loads the document in memory when "true". Allows change of the file while in use e.g. by a delete operation.
        /// If false, loads the file from the specified path. This could lead to exceptions because e.g. the file is in use.
        /// </param>
        IPdfFile LoadPdfFromFile(string fileName, bool loadInMemory);
        
        IPdfFile LoadPdfFromStream(Stream stream);

        /// <returns>List of temporary PageFileNames</returns>
        IList<string> Split(string fileName);

        IList<byte[]> SplitImageInMemory(string fileName);

        MergeResult Merge(IList<string> fileNames, string destinationFileName);

        /// <summary>
        /// Failure is reported through the returned code. Detail text can come back through
        /// rotateInfo, and pageRotationAngle holds one entry for each page to turn.
        /// </summary>
        ConvertErrorCodes Rotate(string sourceFile, string targetFile, List<PageRotation> pageRotationAngle, ref string rotateInfo);

        /// <summary>
        /// converts an angle (0, 90, 180, 270) into an RotateFlipType
        /// </summary>
        /// <param name="angle">counter-clockwise rotation</param>
        /// <returns>
        /// 0 = RotateFlipType.RotateNoneFlipNone
        /// 90 = RotateFlipType.Rotate90FlipNone
        /// 180 = RotateFlipType.Rotate180FlipNone
        /// 270 = RotateFlipType.Rotate270FlipNone
        /// </returns>
        RotateFlipType RotateFlipTypeFromAngle(int angle);

        bool FilesSupportSplit(IList<string> fileNames);
        bool FilesSupportMerge(IList<string> fileNames);
        bool FilesSupportRotate(IList<string> fileNames);

        DocumentValidationResult PdfFilesSupportModifications(IList<string> fileNames);
    }
}
