// Stand-in for GdPicture's TIFF compressions (TIFF codes: 6 old-style JPEG, 7 JPEG), under both spellings the wrapper offers.
namespace TorderelGdPicture
{
    public enum TiffCompression
    {
        TiffCompressionDefault = -1,
        TiffCompressionNONE = 1,
        TiffCompressionJPEG = 6,
        TiffCompressionNewJPEG = 7,
        TIFF_COMPRESSION_JPEG = TiffCompressionNewJPEG,
        TIFF_COMPRESSION_JPEG_OBJECT = TiffCompressionJPEG
    }
}
