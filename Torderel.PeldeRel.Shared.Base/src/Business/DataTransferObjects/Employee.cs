/*
 * Maps one row of N_PERSONAL (an employee of a client) to its name, number, GUID, entry, separation and birth dates, its
 * client (the columns MANDANT_ID and MANDANT_NR, related to the client's identifier and number through the mapping
 * metadata) and the shared system columns, from the columns EmployeeDataModelManager selects. The client is created
 * on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(IEmployee))]
    [DmsDataModelTableName("N_PERSONAL")]
    public class Employee : DmsBaseDto, IEmployee
    {
        private IClient _client;

        [DmsDataModelMappings(new[] { "MANDANT_ID", "MANDANT_NR" }, ForeignKeys = new[] { "MANDANT_ID" })]
        public IClient Client
        {
            get { return _client ?? (_client = DmsServiceProvider.GetDto<IClient>()); }
            set { _client = value; }
        }

        [DmsDataModelMapping("PERSONAL_EINTRITT")]
        public Nullable<DateTime> DateOfEntry { get; set; }

        [DmsDataModelMapping("PERSONAL_AUSTRITT")]
        public Nullable<DateTime> DateOfSeparation { get; set; }

        [DmsDataModelMapping("PERSONAL_GEBURT")]
        public Nullable<DateTime> DateOfBirth { get; set; }

        [DmsDataModelMapping("PERSONAL_NAME")]
        public String Name { get; set; }

        [DmsDataModelMapping("PERSONAL_NR")]
        public String Number { get; set; }

        [DmsDataModelMapping("PERSONAL_GUID")]
        public String Guid { get; set; }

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
            return String.Format(CultureInfo.InvariantCulture, "{0};Number={1};Name={2}", this.GetType().Name, this.Number, this.Name);
        }
    }
}
