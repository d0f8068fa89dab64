/*
 * Reasons reported per file in DocumentValidationResult.Details, such as a PDF being signed, a
 * form or a PDF/A variant. None is zero.
 */
namespace PeldeRel.Imaging.ImageProcessing
{
    public enum ErrorCode
    {
        None = 0,
        FileNotLoaded = 1,
        Unkown = 2,
        NotSupported = 3,
        Secured = 4,
        EmbeddedFiles = 5,
        Signed = 6,
        Form = 7,
        Portfolio = 8,
        PdfE = 9,
        PdfX = 10,
        PdfVt = 11,
        PdfUa = 12,
        Pdfa = 13,
        // The names ImageFileManager's PDF check uses for the same reasons.
        NO_ERROR = None,
        DEFAULT = Unkown,
        IS_SECURED = Secured,
        HAS_EMBEDDED_FILES = EmbeddedFiles,
        IS_SIGNED = Signed,
        IS_PDF_FORM = Form,
        IS_PDF_PORTFOLIO = Portfolio,
        IS_PDF_E = PdfE,
        IS_PDF_X = PdfX,
        IS_PDF_VT = PdfVt,
        IS_PDF_UA = PdfUa,
        IS_PDF_A = Pdfa,
    }
}
