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
    }
}
