/*
 * Values for the spaltenbez argument of GetDMSQueryColl. The service passes only
 * DDMA_ohne_SpalBez, and it reads nothing but each document's unique ID from the query result.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    /// <summary>
    /// Shares the TypeIdentifier scope GUID with the other enums here, which ties them all to one
    /// COM type library for type equivalence.
    /// </summary>
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumSpalTitelModus")]
    public enum EnumSpalTitelModus
    {
        /// <summary>
        /// Value 0, the one the service sends. As the member with value 0, it is also this enum's
        /// default value.
        /// </summary>
        DDMA_ohne_SpalBez = 0,
        DDMA_SpalBez_Symbol = 1,
        DDMA_SpalBez_Bereich = 2,
        DDMA_SpalBez_ObjId = 3,
        DDMA_SpalBez_Bezeichnung = 4,
        DDMA_SpalBez_Beschreibung = 5,
        DDMA_SpalBez_Ordner = 6,
        DDMA_SpalBez_Register = 7,
        DDMA_SpalBez_Jahr = 8,
        DDMA_SpalBez_Erstelldatum = 9,
        DDMA_SpalBez_Vorlage = 10,
        DDMA_SpalBez_Monat = 11,
        DDMA_SpalBez_Bearbeiter = 12,
        DDMA_SpalBez_PA = 13,
        DDMA_SpalBez_Archiv = 14,
        DDMA_SpalBez_Auftrag = 15,
        DDMA_SpalBez_AuftrJahr = 16,
        DDMA_SpalBez_BereichNr = 17,
        DDMA_SpalBez_Handakte = 18,
        DDMA_SpalBez_Aenderungsdatum = 19,
        DDMA_SpalBez_DocuStadium = 20,
        DDMA_SpalBez_DocumentID = 21,
        DDMA_SpalBez_DocStatus = 22,
        DDMA_SpalBez_RespiteDate = 23,
        DDMA_SpalBez_ReminderDate = 24,
        DDMA_SpalBez_Creator = 25,
        DDMA_SpalBez_WorkOrderIdentifier = 26,
        DDMA_SpalBez_Application = 27,
        DDMA_SpalBez_FileLock = 28,
        DDMA_SpalBez_Private = 29,
        DDMA_SpalBez_CompanyName = 30,
        DDMA_SpalBez_BranchOfficeIdentifier = 31,
        DDMA_SpalBez_SubjectGroup = 32,
        DDMA_SpalBez_CostCenter = 33,
        DDMA_SpalBez_PaginierNummer = 34,
        DDMA_SpalBez_BelegID = 35,
        DDMA_SpalBez_PE = 36,
        DDMA_SpalBez_Reason = 37,
        DDMA_SpalBez_Notiz = 38,
        DDMA_SpalBez_CompanyNo = 39,
        DDMA_SpalBez_CostCenterNo = 40,
        DDMA_SpalBez_Erlediger = 41,
        DDMA_SpalBez_FirmaNummer = 42,
        DDMA_SpalBez_FirmaName = 43,
        DDMA_SpalBez_Vorgangsnummer = 44,
        DDMA_SpalBez_Vorgangsbezeichnung = 45,
        DDMA_SpalBez_Belegnummer = 46,
        /// <summary>
        /// Highest value. Members run without gaps from 0 to 47, so only values in that range map
        /// to a named member.
        /// </summary>
        DDMA_SpalBez_Belegdatum = 47
    }
}
