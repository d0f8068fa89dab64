/*
 * Dialog mode for GetDMSQueryColl with values 1, 2, 4 and 6. The service passes only
 * DDMA_Query_allDlg.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumDlgModus")]
    public enum EnumDlgModus
    {
        DDMA_Query_noDlg = 1,
        DDMA_Query_no_searchDlg = 2,
        DDMA_Query_selectDlg = 4,
        DDMA_Query_allDlg = 6
    }
}
