/*
 * Maps one row of N_KZL_SACHGEBIET (a subject group of a company) to its identifier, number, name, GUID and ACL, its company (the
 * column KZL_UNT_LINK, related to the company's identifier through the mapping metadata) and the shared system
 * columns, from the columns SubjectGroupDataModelManager selects. The company is created on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(ISubjectGroup))]
    [DmsDataModelTableName("N_KZL_SACHGEBIET")]
    public class SubjectGroup : DmsBaseDto, ISubjectGroup
    {
        private ICompany _company;

        [DmsDataModelMapping("KZL_SG_ID")]
        public String Identifier { get; set; }

        [DmsDataModelMapping("KZL_SG_NR")]
        public String Number { get; set; }

        [DmsDataModelMapping("KZL_SG_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMapping("KZL_SG_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMapping("KZL_SG_ACL")]
        public String Acl { get; set; }

        [DmsDataModelMappings(new[] { "KZL_UNT_LINK" }, ForeignKeys = new[] { "KZL_UNT_LINK" })]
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
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Name={2}", this.GetType().Name, this.Identifier, this.Name);
        }
    }
}
