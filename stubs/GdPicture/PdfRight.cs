// Stand-in for GdPicture.NET: PDF permission flags.
namespace TorderelGdPicture
{
    [System.Flags]
    public enum PdfRight
    {
        PDFRightsNONE = 0,
        PdfRighPRINT = 4,
        PdfRightEDITCONTENT = 8,
        PdfRightEXTRACT = 16,
        PdfRightEDITANNOT = 32,
        PdfRightFILLIN = 256,
        PdfRightEXTRACTACCESSIBILITY = 512,
        PdfRightASSEMBLE = 1024,
        PdfRighDEGRADEDPRINT = 2048,
        PdfRightEDITANNOTFORM = 4096,
    }
}
