// Stand-in for GdPicture.NET: TIFF compression choices.
namespace TorderelGdPicture
{
    public enum TiffCompression
    {
        TiffCompressionAUTO = 0,
        TiffCompressionNONE = 1,
        TiffCompressionCCITT4 = 4,
        TiffCompressionLZW = 5,
        TiffCompressionJPEG = 6,
        TiffCompressionNewJPEG = 7,
        TiffCompressionDefault = -1,
        // The wrapper's other spellings: 7 is JPEG, 6 old-style JPEG.
        TIFF_COMPRESSION_JPEG = TiffCompressionNewJPEG,
        TIFF_COMPRESSION_JPEG_OBJECT = TiffCompressionJPEG,
    }
}
