// Stand-in for GdPicture.NET: units of PDF coordinates.
namespace TorderelGdPicture
{
    public enum PdfMeasurementUnit
    {
        PdfMeasurementUnitPoint,
    }
}
