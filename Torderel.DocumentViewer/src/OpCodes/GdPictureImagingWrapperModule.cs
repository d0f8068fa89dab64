/*
 * Enumerates forty trace codes for the imaging wrapper module, one per wrapped imaging operation.
 * They cover loading from a file, bitmap or image id; reading and setting resolution, size and bit
 * depth; TIFF page handling; byte export; colour and effect filters; PDF and multipage TIFF
 * creation; drawing; saving in several formats; page selection; grayscale conversion; and
 * disposal. Each field is a static readonly OPCode made once during type initialization by the
 * private Create helper, which supplies every argument except the number. Numbers run 1 to 40 in
 * declaration order, with no gaps or repeats.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Gd Picture Imaging Wrapper module.
    /// </summary>
    public sealed class GdPictureImagingWrapperModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.GdPictureImagingWrapper;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Every field calls Create with only a code, so all forty share the domain, the values
            // 39 and 2, module GdPictureImagingWrapper and OPCodeTags.None, and differ solely in
            // code. For example, SaveAsPng is Create(33), giving OPCode(OPDomain.Software, 39, 2,
            // (int) Module.GdPictureImagingWrapper, 33, OPCodeTags.None). GetPngBytes is 15 but
            // GetJpegBytes is 38, because numbers follow declaration order, not format. A new
            // operation should take 41; reusing a number gives two fields identical arguments, and
            // renumbering changes the code that traces record for that operation.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromFile = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromBitmap = Create(2);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromImageId = Create(3);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetHorizontalResolution = Create(4);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetVerticalResolution = Create(5);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetHorizontalResolution = Create(6);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetVerticalResolution = Create(7);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetWidth = Create(8);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetHeight = Create(9);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetBitDepth = Create(10);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SelectTiffPage = Create(11);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TiffGetPageCount = Create(12);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode IsMultipageTiff = Create(13);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetTiffBytes = Create(14);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetPngBytes = Create(15);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ExecuteOnHBitmap = Create(16);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetBrightness = Create(17);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetContrast = Create(18);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetSaturation = Create(19);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetGammaCorrection = Create(20);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ApplyFxSharpen = Create(21);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ApplyFxSharpenMore = Create(22);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ApplyFxContour = Create(23);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ApplyFxConnectedContour = Create(24);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ApplyFxEdgeEnhance = Create(25);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode PdfCreateFromMultipageTiff = Create(26);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsPdf = Create(27);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TiffCreateMultiPageFromGdPictureImage = Create(28);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TiffAppendPageFromGdPictureImage = Create(29);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Dispose = Create(30);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode DrawGdPictureImage = Create(31);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsJpeg = Create(32);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsPng = Create(33);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsGif = Create(34);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsTif = Create(35);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsMultiPageTif = Create(36);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SelectPage = Create(37);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetJpegBytes = Create(38);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertTo8BppGrayScale = Create(39);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveAsBmp = Create(40);
    }
}
