/*
 * Names the driver family behind a ScanSource; the WIA wrapper tags every source it creates with
 * GdPictureWia.
 */
namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    public enum ScanSourceDrivertyp
    {
        ScanAtalasoft = 0,
        GdPictureTwain = 1,
        GdPictureWia = 2
    }
}
