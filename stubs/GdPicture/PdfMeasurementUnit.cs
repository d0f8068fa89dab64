// Stand-in for GdPicture's PDF measurement units.
namespace TorderelGdPicture
{
    public enum PdfMeasurementUnit
    {
        PdfMeasurementUnitUndefined = 0,
        PdfMeasurementUnitPoint = 1
    }
}
