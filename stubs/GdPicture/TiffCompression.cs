// Stand-in for GdPicture.NET: TIFF compression choices.
namespace TorderelGdPicture
{
    public enum TiffCompression
    {
        TiffCompressionAUTO = 0,
        TiffCompressionNONE = 1,
        TiffCompressionCCITT4 = 4,
        TiffCompressionLZW = 5,
    }
}
