/*
 * Declares the operation codes for module 3 of the services component, numbered 1 to 26 without
 * gaps. The fields fall into start and load events, one save call per output format, and apply and
 * draw steps for each kind of annotation. All of them use the default tag None.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AnnotationServiceModule : ServiceComponent
    {
        private const Module MODULE = Module.AnnotationService;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode AnnotationServiceStarted = Create(1);
        public static readonly OPCode AnnotationsDeserialized = Create(2);
        public static readonly OPCode AnnotationSavedToFile = Create(3);
        public static readonly OPCode HaftnotizControlCreated = Create(4);
        public static readonly OPCode BitmapCreated = Create(5);
        /// <summary>
        /// Codes 6 to 12 each tag one save call, one per output format, so a filter can pick out a
        /// single format by its code number.
        /// </summary>
        public static readonly OPCode GdPicturePdfSaveToFile = Create(6);
        public static readonly OPCode GdPictureImagingSaveAsJpeg = Create(7);
        public static readonly OPCode GdPictureImagingSaveAsBmp = Create(8);
        public static readonly OPCode GdPictureImagingSaveAsGif = Create(9);
        public static readonly OPCode GdPictureImagingSaveAsPng = Create(10);
        public static readonly OPCode GdPictureImagingSaveAsTif = Create(11);
        public static readonly OPCode GdPictureImagingSaveAsMultiPageTif = Create(12);
        /// <summary>
        /// The field name is not passed to OPCode, so renaming this field would not change code 13.
        /// It would only break references to the field.
        /// </summary>
        public static readonly OPCode WaitForGargabeCollection = Create(13);
        public static readonly OPCode SaveAnnotationsOnImage = Create(14);
        public static readonly OPCode SaveAnnotationsOnTiff = Create(15);
        public static readonly OPCode SaveAnnotationsOnPdf = Create(16);
        /// <summary>
        /// Codes 17 to 26 pair each annotation kind with a PDF target and an image target, but not
        /// in strict pairs. For example, 24 and 26 are the two Textmarker apply codes, with control
        /// creation at 25 between them.
        /// </summary>
        public static readonly OPCode ApplyHaftnotizenToGdPicturePdf = Create(17);
        public static readonly OPCode ApplyHaftnotizenToGdPictureImage = Create(18);
        public static readonly OPCode GdPicturePdfDrawImage = Create(19);
        public static readonly OPCode GdPictureImagingDrawGdPictureImage = Create(20);
        public static readonly OPCode ApplyStempelToGdPicturePdf = Create(21);
        public static readonly OPCode ApplyStempelToGdPictureImage = Create(22);
        public static readonly OPCode StempelControlCreated = Create(23);
        public static readonly OPCode ApplyTextmarkerToGdPicturePdf = Create(24);
        public static readonly OPCode TextmarkerControlCreated = Create(25);
        public static readonly OPCode ApplyTextmarkerToGdPictureImage = Create(26);
    }
}
