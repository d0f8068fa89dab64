/*
 * Maps the settings row of SYS_TORDEREL (the "sysdatev" the master-data transfer and the mask handlers read) to its
 * properties, from the columns SysTorderelDataModelManager selects and updates: the pocket switch, the master-data
 * system, the archive mask, model version and build, the outbound/inbound switches, the default company, branch,
 * subject group and cost centre, the employee order, the case-file sync date, scheme, the placeholder client and order
 * values, the external case files, copy and mobile switches, the GUID/id mapping flag and the shared system columns.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(ISysTorderel))]
    [DmsDataModelTableName("SYS_TORDEREL")]
    public class SysTorderel : DmsBaseDto, ISysTorderel
    {
        [DmsDataModelMapping("FACH")]
        public Boolean Pocket { get; set; }

        [DmsDataModelMapping("STAMMDATEN")]
        public MasterDataSystems MasterDataSystem { get; set; }

        [DmsDataModelMapping("DDMA_ABLAGEMASKE")]
        public String DdmaArchiveMask { get; set; }

        [DmsDataModelMapping("TORDEREL_VERSION")]
        public String DmsModelVersion { get; set; }

        [DmsDataModelMapping("FUB_POSTAUS_CHECK")]
        public Boolean UseOutbound { get; set; }

        [DmsDataModelMapping("FUB_POSTEIN_CHECK")]
        public Boolean UseInbound { get; set; }

        [DmsDataModelMapping("BUILD")]
        public String Build { get; set; }

        [DmsDataModelMapping("PA_READONLY_CHECK")]
        public Boolean OutboundReadonly { get; set; }

        [DmsDataModelMapping("PA_ZENTRAL_CHECK")]
        public Boolean OutboundCentral { get; set; }

        [DmsDataModelMapping("STANDARD_KST")]
        public String DefaultCostCentre { get; set; }

        [DmsDataModelMapping("STANDARD_NL")]
        public String DefaultBranch { get; set; }

        [DmsDataModelMapping("STANDARD_SACHGEBIET")]
        public String DefaultSubjectGroup { get; set; }

        [DmsDataModelMapping("STANDARD_UNTERNEHMEN")]
        public String DefaultCompany { get; set; }

        [DmsDataModelMapping("ORDER_MA")]
        public String EmployeeOrder { get; set; }

        [DmsDataModelMapping("PHX_UEBERNAHME_DATUM")]
        public DateTime? CaseFileSyncDate { get; set; }

        [DmsDataModelMapping("SCHEME")]
        public String Scheme { get; set; }

        [DmsDataModelMapping("PH_MANDANT_ID")]
        public String PlaceholderClientIdentifier { get; set; }

        [DmsDataModelMapping("PH_MANDANT_NR")]
        public String PlaceholderClientNumber { get; set; }

        [DmsDataModelMapping("PH_MANDANT_BEZ")]
        public String PlaceholderClientName { get; set; }

        [DmsDataModelMapping("PH_AUFTRAG_AJ_NR")]
        public String PlaceholderOrderYearNumber { get; set; }

        [DmsDataModelMapping("PH_AUFTRAG_BEZ")]
        public String PlaceholderOrderName { get; set; }

        [DmsDataModelMapping("FREMDAKTEN")]
        public Boolean ExternalCaseFiles { get; set; }

        [DmsDataModelMapping("COPYGERBEZEICHNUNG1")]
        public Boolean COPYGERBEZEICHNUNG1 { get; set; }

        [DmsDataModelMapping("MOBILE_EXTENSION")]
        public Boolean MobileExtension { get; set; }

        [DmsDataModelMapping("GUID_ID_ABGLEICH")]
        public Boolean GuidIdMapping { get; set; }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0};MasterDataSystem={1};Build={2}", this.GetType().Name, this.MasterDataSystem, this.Build);
        }
    }
}
