/*
 * Maps one row of N_MANDANT (a client) to its GUID, id, ACL, number, name, group, address and contact data, status,
 * tax numbers, the competence columns MANDANT_VERANTW and MANDANT_V_* per service area, partner number and name, and
 * the shared system columns. Company (MANDANT_UNTERNEHMEN, KZL_UNT_*), branch (MANDANT_NL, KZL_NL_*) and subject group
 * (KZL_SG_*) are related through the mapping metadata; each is created on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Registered as the IClient DTO; CaseFile relates to it through MANDANT_ID, MANDANT_NR and
    /// MANDANT_BEZ, the columns that Identifier, Number and Name map here.
    /// </summary>
    [DmsDto(typeof(IClient))]
    [DmsDataModelTableName("N_MANDANT")]
    public class Client : DmsBaseDto, IClient
    {
        /// <summary>
        /// Backing fields of the related objects; each stays null until its property is first read
        /// or set.
        /// </summary>
        private ICompany _company;
        private IBranch _branch;
        private ISubjectGroup _subjectGroup;

        [DmsDataModelMapping("MANDANT_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMapping("MANDANT_ID")]
        public String Identifier { get; set; }

        [DmsDataModelMapping("MANDANT_ACL")]
        public String Acl { get; set; }

        [DmsDataModelMapping("MANDANT_NR")]
        public String Number { get; set; }

        [DmsDataModelMapping("MANDANT_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMapping("MANDANT_GRUPPE")]
        public String Group { get; set; }

        [DmsDataModelMapping("MANDANT_STR")]
        public String Street { get; set; }

        [DmsDataModelMapping("MANDANT_PLZ")]
        public String Zip { get; set; }

        [DmsDataModelMapping("MANDANT_ORT")]
        public String Location { get; set; }

        [DmsDataModelMapping("MANDANT_EMAIL")]
        public String Email { get; set; }

        [DmsDataModelMapping("MANDANT_FAX")]
        public String Fax { get; set; }

        [DmsDataModelMapping("MANDANT_STATUS")]
        public String Status { get; set; }

        [DmsDataModelMapping("MANDANT_STEUER")]
        public String TaxNo { get; set; }

        /// <summary>
        /// The competence columns from here on are free strings; this class checks no format or
        /// value.
        /// </summary>
        [DmsDataModelMapping("MANDANT_VERANTW")]
        public String CompetenceMandateResponsibility { get; set; }

        [DmsDataModelMapping("MANDANT_V_ABSCHLUSS")]
        public String CompetenceAnnualAccounts { get; set; }

        [DmsDataModelMapping("MANDANT_V_FIBU")]
        public String CompetenceAccounting { get; set; }

        [DmsDataModelMapping("MANDANT_V_LOHN")]
        public String CompetenceWageAccounting { get; set; }

        [DmsDataModelMapping("MANDANT_V_STEUERN")]
        public String CompetenceTaxDeclaration { get; set; }

        [DmsDataModelMapping("MANDANT_V_STE_BER")]
        public String CompetenceTaxConsulting { get; set; }

        [DmsDataModelMapping("MANDANT_V_BESCHEID")]
        public String CompetenceNoticeAudit { get; set; }

        [DmsDataModelMapping("MANDANT_V_ANLAGEN")]
        public String CompetenceAssetAccounting { get; set; }

        [DmsDataModelMapping("MANDANT_V_BW_BER")]
        public String CompetenceBusinessCounselling { get; set; }

        [DmsDataModelMapping("MANDANT_V_RECHT_BER")]
        public String CompetenceLegalCounselling { get; set; }

        [DmsDataModelMapping("MANDANT_V_NOTARIAT")]
        public String CompetenceNotarialTasks { get; set; }

        [DmsDataModelMapping("MANDANT_V_WP")]
        public String CompetenceFinancialAudit { get; set; }

        // The data managers write MANDANT_PARTNER_ID as 0 and read it not.
        public Int32 PartnerId { get; set; }

        /// <summary>
        /// Int32, unlike CaseFile's nullable PartnerNumber, so an unset partner number reads 0.
        /// </summary>
        [DmsDataModelMapping("MANDANT_PARTNER_NR")]
        public Int32 PartnerNo { get; set; }

        [DmsDataModelMapping("MANDANT_PARTNER_NAME")]
        public String PartnerName { get; set; }

        [DmsDataModelMapping("MANDANT_USTID")]
        public String UstId { get; set; }

        /// <summary>
        /// Three columns are listed, and only KZL_UNT_ID is marked as the foreign key; Branch
        /// follows the same pattern with KZL_NL_ID.
        /// </summary>
        [DmsDataModelMappings(new[] { "MANDANT_UNTERNEHMEN", "KZL_UNT_ID", "KZL_UNT_NR" }, ForeignKeys = new[] { "KZL_UNT_ID" })]
        public ICompany Company
        {
            // The first read asks DmsServiceProvider for a new ICompany and keeps it, so later
            // reads return that same instance and edits made through it persist on this client; if
            // GetDto returns null, the field stays null and each read asks again.
            get { return _company ?? (_company = DmsServiceProvider.GetDto<ICompany>()); }
            // Accepts null, but the next read then fetches a new ICompany, so a read after a null
            // set gets whatever GetDto<ICompany>() returns.
            set { _company = value; }
        }

        [DmsDataModelMappings(new[] { "MANDANT_NL", "KZL_NL_ID", "KZL_NL_NR" }, ForeignKeys = new[] { "KZL_NL_ID" })]
        public IBranch Branch
        {
            // Same lazy creation as Company, with an IBranch from the provider.
            get { return _branch ?? (_branch = DmsServiceProvider.GetDto<IBranch>()); }
            set { _branch = value; }
        }

        /// <summary>
        /// Unlike Company and Branch, no MANDANT_ column is listed; the subject group is carried by
        /// its KZL_SG_* columns alone, with KZL_SG_ID as the foreign key.
        /// </summary>
        [DmsDataModelMappings(new[] { "KZL_SG_ID", "KZL_SG_NR", "KZL_SG_BEZ" }, ForeignKeys = new[] { "KZL_SG_ID" })]
        public ISubjectGroup SubjectGroup
        {
            // Same lazy creation as Company, with an ISubjectGroup.
            get { return _subjectGroup ?? (_subjectGroup = DmsServiceProvider.GetDto<ISubjectGroup>()); }
            set { _subjectGroup = value; }
        }

        /// <summary>
        /// Shared system columns, mapped like those of the other DTOs; SysTimeStamp reads
        /// DateTime.MinValue and SysIndexState 0 when unset.
        /// </summary>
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
            // Invariant culture, type name, Identifier and Name; for Identifier M1 and Name Alpha
            // it gives Client;Identifier=M1;Name=Alpha.
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Name={2}", this.GetType().Name, this.Identifier, this.Name);
        }
    }
}
