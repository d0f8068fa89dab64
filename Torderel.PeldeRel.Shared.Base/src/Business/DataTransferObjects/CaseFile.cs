/*
 * Maps one row of N_AKTE (a lawyer's case file) to its unit (RA_REFERAT), role, project number, accounting clerk
 * name and number, partner and partner number, cast-off state, GUID, ACL and the shared system columns, from the
 * columns CaseFileDataModelManager selects. Its court reference (RA_AKTEN_NR, RA_AZ, RA_RUBRUM, RA_REGISTER_NR and the
 * number's parts), order (AUFTRAG_AJ_NR, AUFTRAG_BEZ), client (MANDANT_ID, MANDANT_NR, MANDANT_BEZ), branch (KZL_NL_*)
 * and company (KZL_UNT_*) are related through the mapping metadata; each is created on first access. Unit name,
 * accounting clerk GUID and partner GUID have no column in N_AKTE.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(ICaseFile))]
    [DmsDataModelTableName("N_AKTE")]
    public class CaseFile : DmsBaseDto, ICaseFile
    {
        private ICaseFileReference _caseFileReference;
        private IOrder _order;
        private IClient _client;
        private IBranch _branch;
        private ICompany _company;

        [DmsDataModelMappings(new[] { "RA_AKTEN_NR", "RA_AZ", "RA_RUBRUM", "RA_REGISTER_NR", "RA_AKTEN_LFD_NR", "RA_AKTEN_JAHR", "RA_AKTEN_STANDORT", "RA_AKTEN_U_STANDORT" }, ForeignKeys = new[] { "RA_AKTEN_NR" })]
        public ICaseFileReference CaseFileReference
        {
            get { return _caseFileReference ?? (_caseFileReference = DmsServiceProvider.GetDto<ICaseFileReference>()); }
            set { _caseFileReference = value; }
        }

        [DmsDataModelMappings(new[] { "AUFTRAG_AJ_NR", "AUFTRAG_BEZ" }, ForeignKeys = new[] { "AUFTRAG_AJ_NR" })]
        public IOrder Order
        {
            get { return _order ?? (_order = DmsServiceProvider.GetDto<IOrder>()); }
            set { _order = value; }
        }

        [DmsDataModelMappings(new[] { "MANDANT_ID", "MANDANT_NR", "MANDANT_BEZ" }, ForeignKeys = new[] { "MANDANT_ID" })]
        public IClient Client
        {
            get { return _client ?? (_client = DmsServiceProvider.GetDto<IClient>()); }
            set { _client = value; }
        }

        [DmsDataModelMapping("RA_REFERAT")]
        public String UnitNumber { get; set; }

        public String UnitName { get; set; }

        [DmsDataModelMapping("AKTE_ACL")]
        public String Acl { get; set; }

        [DmsDataModelMapping("RA_ROLLE")]
        public String Role { get; set; }

        [DmsDataModelMapping("RA_PROJEKT_NR")]
        public String ProjectNumber { get; set; }

        public String AccountingClerkGuid { get; set; }

        [DmsDataModelMapping("RA_SB")]
        public String AccountingClerkName { get; set; }

        [DmsDataModelMapping("RA_SB_NR")]
        public Int32? AccountingClerkNumber { get; set; }

        public String PartnerGuid { get; set; }

        [DmsDataModelMapping("RA_PARTNER")]
        public String Partner { get; set; }

        [DmsDataModelMapping("RA_PARTNER_NR")]
        public Int32? PartnerNumber { get; set; }

        [DmsDataModelMapping("RA_AKTE_ABGELEGT")]
        public String CastOff { get; set; }

        [DmsDataModelMapping("RA_AKTEN_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMappings(new[] { "KZL_NL_BEZ", "KZL_NL_ID", "KZL_NL_NR", "KZL_NL_GUID" }, ForeignKeys = new[] { "KZL_NL_ID" })]
        public IBranch Branch
        {
            get { return _branch ?? (_branch = DmsServiceProvider.GetDto<IBranch>()); }
            set { _branch = value; }
        }

        [DmsDataModelMappings(new[] { "KZL_UNT_BEZ", "KZL_UNT_ID", "KZL_UNT_NR", "KZL_UNT_GUID" }, ForeignKeys = new[] { "KZL_UNT_ID" })]
        public ICompany Company
        {
            get { return _company ?? (_company = DmsServiceProvider.GetDto<ICompany>()); }
            set { _company = value; }
        }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0};Guid={1};Order={2}", this.GetType().Name, this.Guid, this._order?.YearNumber);
        }
    }
}
