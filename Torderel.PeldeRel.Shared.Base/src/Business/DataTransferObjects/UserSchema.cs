/*
 * Maps one row of XSUSR_SCHEMA (a user of the archive) to its login, mail, id, short, long and full names, first
 * name, NUKO id and names, employee number, status and the shared system columns.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// DmsCurrentUserAggregationService reads rows of this type through
    /// AsDataModelAccess&lt;IUserSchema&gt;. It takes the first row whose LoginName equals the
    /// Windows user name and whose SysIndexState is below 65000.
    /// </summary>
    [DmsDto(typeof(IUserSchema))]
    [DmsDataModelTableName("XSUSR_SCHEMA")]
    public class UserSchema : DmsBaseDto, IUserSchema
    {
        /// <summary>
        /// This is the one column the current-user lookup matches on. It is compared with
        /// Environment.UserName, so the stored value must equal the Windows login name for the user
        /// to be found.
        /// </summary>
        [DmsDataModelMapping("ANMELDENAME")]
        public String LoginName { get; set; }

        [DmsDataModelMapping("EMAIL")]
        public String Email { get; set; }

        /// <summary>
        /// The user's own entry among the effective ids in the document access lists. When no row
        /// matches, DmsCurrentUserAggregationService reports 0 as UserId and yields no effective
        /// ids at all.
        /// </summary>
        [DmsDataModelMapping("ID")]
        public Int32 Identifier { get; set; }

        [DmsDataModelMapping("KURZNAME")]
        public String ShortName { get; set; }

        [DmsDataModelMapping("LANGNAME")]
        public String LongName { get; set; }

        [DmsDataModelMapping("VOLLNAME")]
        public String FullName { get; set; }

        [DmsDataModelMapping("VORNAME")]
        public String FirstName { get; set; }

        [DmsDataModelMapping("NUKO_KUERZEL")]
        public String NukoId { get; set; }

        [DmsDataModelMapping("NUKO_NACHNAME")]
        public String NukoLastName { get; set; }

        [DmsDataModelMapping("NUKO")]
        public String Nuko { get; set; }

        [DmsDataModelMapping("NUKO_VORNAME")]
        public String NukoFirstName { get; set; }

        [DmsDataModelMapping("PNR")]
        public String EmployeeNumber { get; set; }

        [DmsDataModelMapping("USER_STATUS")]
        public String Status { get; set; }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        /// <summary>
        /// The current-user lookup skips rows whose value is 65000 or more, so raising this value
        /// hides a user from that lookup.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        /// <summary>
        /// Uses the invariant culture so the integer id is formatted the same everywhere. For
        /// example, Identifier 7 and LongName "X" give "UserSchema;Identifier=7;LongName=X".
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};LongName={2}", this.GetType().Name, this.Identifier, this.LongName);
        }
    }
}
