/*
 * Sort argument of GetDMSQueryColl, which the service always sets to DDMA_Sort_Aufst, value 1.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumSortModus")]
    public enum EnumSortModus
    {
        DDMA_Sort_Aufst = 1,
        DDMA_Sort_Abst = 2
    }
}
