/*
 * Maps one row of N_MANDANT_GRUPPE to the group name and its ACL string, plus the shared system
 * columns for last change time, modifying user, index state and row key. ToString returns a short
 * debug line that carries only the name.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto für die Mandantengruppen.
    /// </summary>
    [DmsDto(typeof(IClientGroup))]
    [DmsDataModelTableName("N_MANDANT_GRUPPE")]
    public class ClientGroup : DmsBaseDto, IClientGroup
    {
        /// <summary>
        /// Name der Mandantengruppe.
        /// </summary>
        [DmsDataModelMapping("MANDANT_GRUPPE")]
        public String Name { get; set; }

        /// <summary>
        /// ACL der Mandantengruppe.
        /// </summary>
        [DmsDataModelMapping("MANDANT_GRUPPE_ACL")]
        public String Acl { get; set; }

        /// <summary>
        /// Letzte Änderung.
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }
        
        /// <summary>
        /// Letzter Benuntzer der gändert hat.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }
        
        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        /// <summary>
        /// Entspricht dem Datenbankschlüssel im System.
        /// </summary>
        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Debug message.</returns>
        public override string ToString()
        {
            // The runtime type name comes first, then the name. With Name "Nord" the result is
            // "ClientGroup;Name=Nord". A null Name is written as empty by String.Format, which
            // gives "ClientGroup;Name=".
            return String.Format(CultureInfo.InvariantCulture, "{0};Name={1}", this.GetType().Name, this.Name);
        }
    }
}
