/*
 * Maps one row of N_AUFTRAG (an order of a client) to its settlement and order states, year number, creation date,
 * type group and type with their names, name, responsible employee, assessment and fiscal year, partner, case-file
 * number, GUID and ACL and the shared system columns, from the columns OrderDataModelManager selects. Its client
 * (MANDANT_ID, MANDANT_NR), company (AUFTRAG_UNTERNEHMEN, KZL_UNT_*), branch (AUFTRAG_NL, KZL_NL_*), subject group
 * (AUFTRAG_SACHGEBIET, KZL_SG_*) and cost centre (AUFTRAG_KST, KZL_KST_*) are related through the mapping metadata;
 * each is created on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Each related object keeps its own backing field and is built on demand. The flat columns are
    /// plain auto-properties.
    /// </summary>
    [DmsDto(typeof(IOrder))]
    [DmsDataModelTableName("N_AUFTRAG")]
    public class Order : DmsBaseDto, IOrder
    {
        /// <summary>
        /// These fields stay null until their property is first read or assigned.
        /// </summary>
        private IClient _client;
        private ICompany _company;
        private IBranch _branch;
        private ISubjectGroup _subjectGroup;
        private ICostCentre _costCentre;

        [DmsDataModelMapping("AUFTRAG_ABRECHNUNG")]
        public String StateOfSettlement { get; set; }

        [DmsDataModelMapping("AUFTRAG_ABWICKLUNG")]
        public String StateOfOrder { get; set; }

        [DmsDataModelMapping("AUFTRAG_AJ_NR")]
        public String YearNumber { get; set; }

        /// <summary>
        /// Unlike SysTimeStamp this date is nullable, so a missing creation date stays null instead
        /// of DateTime.MinValue.
        /// </summary>
        [DmsDataModelMapping("AUFTRAG_ANLAGEDATUM")]
        public DateTime? CreationDate { get; set; }

        [DmsDataModelMapping("AUFTRAG_ARTENGRUPPE")]
        public String TypeGroup { get; set; }

        [DmsDataModelMapping("AUFTRAG_ARTENGR_BEZ")]
        public String TypeGroupName { get; set; }

        [DmsDataModelMapping("AUFTRAG_ART")]
        public String Type { get; set; }

        [DmsDataModelMapping("AUFTRAG_ART_BEZ")]
        public String TypeName { get; set; }

        [DmsDataModelMapping("AUFTRAG_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMapping("AUFTRAG_VERANTW")]
        public String ResponsibleEmployee { get; set; }

        [DmsDataModelMapping("AUFTRAG_VJ")]
        public String AssessmentYear { get; set; }

        /// <summary>
        /// Assessment and fiscal year are both kept as text.
        /// </summary>
        [DmsDataModelMapping("AUFTRAG_WJ")]
        public String FiscalYear { get; set; }

        // The data managers write AUFTRAG_PARTNER_ID as 0 and read it not.
        public Int32 PartnerId { get; set; }

        [DmsDataModelMapping("AUFTRAG_PARTNER_NAME")]
        public String PartnerName { get; set; }

        [DmsDataModelMapping("AUFTRAG_PARTNER_NR")]
        public String PartnerNumber { get; set; }

        [DmsDataModelMapping("RA_AKTEN_NR")]
        public String CaseFileCurrentNumber { get; set; }

        [DmsDataModelMapping("AUFTRAG_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMapping("AUFTRAG_ACL")]
        public String Acl { get; set; }

        /// <summary>
        /// The client spans two columns, but only MANDANT_ID is declared as the foreign key.
        /// </summary>
        [DmsDataModelMappings(new[] { "MANDANT_ID", "MANDANT_NR" }, ForeignKeys = new[] { "MANDANT_ID" })]
        public IClient Client
        {
            // The getter never returns null. The first read creates an empty client through
            // DmsServiceProvider and caches it, so after setting Client to null the next read
            // yields a new empty instance.
            get { return _client ?? (_client = DmsServiceProvider.GetDto<IClient>()); }
            set { _client = value; }
        }

        /// <summary>
        /// Here the order's own column AUFTRAG_UNTERNEHMEN comes first, but the foreign key named
        /// is KZL_UNT_ID. Branch, subject group and cost centre follow the same three-column
        /// pattern.
        /// </summary>
        [DmsDataModelMappings(new[] { "AUFTRAG_UNTERNEHMEN", "KZL_UNT_ID", "KZL_UNT_NR" }, ForeignKeys = new[] { "KZL_UNT_ID" })]
        public ICompany Company
        {
            get { return _company ?? (_company = DmsServiceProvider.GetDto<ICompany>()); }
            set { _company = value; }
        }

        [DmsDataModelMappings(new[] { "AUFTRAG_NL", "KZL_NL_ID", "KZL_NL_NR" }, ForeignKeys = new[] { "KZL_NL_ID" })]
        public IBranch Branch
        {
            get { return _branch ?? (_branch = DmsServiceProvider.GetDto<IBranch>()); }
            set { _branch = value; }
        }

        [DmsDataModelMappings(new[] { "AUFTRAG_SACHGEBIET", "KZL_SG_ID", "KZL_SG_NR" }, ForeignKeys = new[] { "KZL_SG_ID" })]
        public ISubjectGroup SubjectGroup
        {
            get { return _subjectGroup ?? (_subjectGroup = DmsServiceProvider.GetDto<ISubjectGroup>()); }
            set { _subjectGroup = value; }
        }

        /// <summary>
        /// Same lazy rule as the other relations: reading CostCentre on a fresh order creates and
        /// keeps an empty cost centre.
        /// </summary>
        [DmsDataModelMappings(new[] { "AUFTRAG_KST", "KZL_KST_ID", "KZL_KST_NR" }, ForeignKeys = new[] { "KZL_KST_ID" })]
        public ICostCentre CostCentre
        {
            get { return _costCentre ?? (_costCentre = DmsServiceProvider.GetDto<ICostCentre>()); }
            set { _costCentre = value; }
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
            // Null parts print as empty text, e.g. YearNumber "2021/7" with no name gives
            // "Order;YearNumber=2021/7;Name=".
            return String.Format(CultureInfo.InvariantCulture, "{0};YearNumber={1};Name={2}", this.GetType().Name, this.YearNumber, this.Name);
        }
    }
}
