/*
 * Enumerates thirty trace codes for the PDF wrapper module. They cover creating a document by
 * merge, from empty or from a file; page count, size, rotation, selection, cloning and rendering
 * to an image; saving; reading annotations and embedded files; print settings and fitting; adding
 * and drawing images; unit and origin setup; and disposal. Each field is a static readonly OPCode
 * created once during type initialization by the private Create helper, numbered 1 to 30 in
 * declaration order with no gaps or repeats.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Gd Picture Pdf Wrapper module.
    /// </summary>
    public sealed class GdPicturePdfWrapperModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.GdPicturePdfWrapper;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Every field passes only a code, so all thirty share the domain, the values 39 and 2,
            // module GdPicturePdfWrapper and OPCodeTags.None. For example, SelectPage is
            // Create(9), giving OPCode(OPDomain.Software, 39, 2, (int) Module.GdPicturePdfWrapper,
            // 9, OPCodeTags.None), while GdPictureImagingWrapperModule.SelectPage is code 37 under
            // its own module. The same name therefore maps to different codes in each class. A new
            // operation here should take 31; Dispose at 27 is not last, because numbers follow
            // declaration order rather than lifecycle.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromMerge = Create(1);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromEmpty = Create(2);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromFile = Create(3);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetPageCount = Create(4);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode RenderPageToGdPictureImage = Create(5);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetPageWidth = Create(6);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetPageHeight = Create(7);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetPageRotation = Create(8);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SelectPage = Create(9); 
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ClonePage = Create(10);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveToFile = Create(11);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationCount = Create(12);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationContents = Create(13);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationRect = Create(14);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationTitle = Create(15);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationColor = Create(16);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetAnnotationSubType = Create(17);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetEmbeddedFileCount = Create(18);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetEmbeddedFileName = Create(19);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ExtractEmbeddedFile = Create(20);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetEmbeddedFileModificationDate = Create(21);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetEmbeddedFileDescription = Create(22);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode PrintSetPrinterSettings = Create(23);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode PrintSetFromToPage = Create(24);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode PrintFit = Create(25);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode AddImageFromGdPictureImage = Create(26);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Dispose = Create(27);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetMeasurementUnitToPoint = Create(28);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetOriginTopLeft = Create(29);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode DrawImage = Create(30);
    }
}
