/*
 * Maps one row of N_KZL_UNTERNEHMEN (a company of the firm's structure) to its identifier, name, main indicator,
 * number, GUID and ACL and the shared system columns, from the columns CompanyDataModelManager selects. Its branches,
 * subject groups and cost centres are not columns of the row: whoever reads them sets them (empty until then).
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(ICompany))]
    [DmsDataModelTableName("N_KZL_UNTERNEHMEN")]
    public class Company : DmsBaseDto, ICompany
    {
        [DmsDataModelMapping("KZL_UNT_ID")]
        public Int32 Identifier { get; set; }

        [DmsDataModelMapping("KZL_UNT_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMapping("KZL_UNT_HKZ")]
        public String MainIndicator { get; set; }

        [DmsDataModelMapping("KZL_UNT_NR")]
        public String Number { get; set; }

        [DmsDataModelMapping("KZL_UNT_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMapping("KZL_UNT_ACL")]
        public String Acl { get; set; }

        public IEnumerable<IBranch> Branches { get; set; } = Enumerable.Empty<IBranch>();

        public IEnumerable<ISubjectGroup> SubjectGroups { get; set; } = Enumerable.Empty<ISubjectGroup>();

        public IEnumerable<ICostCentre> CostCentres { get; set; } = Enumerable.Empty<ICostCentre>();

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
