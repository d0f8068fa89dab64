/*
 * Type choices for Init. The service passes only DDMA_DMSType_Default, value 0, once at
 * construction.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumDMSType")]
    public enum EnumDMSType
    {
        DDMA_DMSType_Default = 0,
        DDMA_DMSType_Dokorg = 1,
        DDMA_DMSType_PELDEREL = 2,
        DDMA_DMSType_DocsOpen = 3
    }
}
