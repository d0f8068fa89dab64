/*
 * Document type argument of GetDMSQueryColl. The service always passes DDMA_DT_All, value 2.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumDokumentType")]
    public enum EnumDokumentType
    {
        DDMA_DT_Dokumente = 0,
        DDMA_DT_Telefonnotizen = 1,
        DDMA_DT_All = 2
    }
}
