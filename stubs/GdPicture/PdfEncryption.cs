// Stand-in for GdPicture.NET: PDF encryption choices.
namespace TorderelGdPicture
{
    public enum PdfEncryption
    {
        PDFEncryptionNONE = 0,
    }
}
