// Stand-in for GdPicture's PDF permission flags (the code's own spellings).
using System;

namespace TorderelGdPicture
{
    [Flags]
    public enum PdfRight
    {
        PdfRighPRINT = 4,
        PdfRightEDITCONTENT = 8,
        PdfRightEXTRACT = 16,
        PdfRightEDITANNOT = 32,
        PdfRightFILLIN = 256,
        PdfRightEXTRACTACCESSIBILITY = 512,
        PdfRightASSEMBLE = 1024,
        PdfRighDEGRADEDPRINT = 2048,
        PdfRightEDITANNOTFORM = 4096
    }
}
