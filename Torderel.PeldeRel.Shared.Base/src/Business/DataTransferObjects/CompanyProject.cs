using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto repräsentiert Projekt.
    /// </summary>
    [DmsDto(typeof(ICompanyProject))]
    [DmsDataModelTableName("N_PROJEKT")]
    public class CompanyProject : DmsBaseDto, ICompanyProject
    {
        /// <summary>
        /// Property für GUID.
        /// </summary>
        [DmsDataModelMapping("PROJEKT_GUID")]
        public String Guid { get; set; }

        /// <summary>
        /// Property für Nummer.
        /// </summary>
        [DmsDataModelMapping("PROJEKT_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Property für Bezeichnung.
        /// </summary>
        [DmsDataModelMapping("PROJEKT_BEZ")]
        public String Description { get; set; }

        /// <summary>
        /// Property für Mandanten-GUID.
        /// </summary>
        [DmsDataModelMapping("MANDANT_GUID")]
        public String ClientGuid { get; set; }

        /// <summary>
        /// Property für Mandanten-ID.
        /// </summary>
        [DmsDataModelMapping("MANDANT_ID")]
        public String ClientId { get; set; }

        /// <summary>
        /// Property für Mandanten-Nummer.
        /// </summary>
        [DmsDataModelMapping("MANDANT_NR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Property für Debitor- / Kreditoren-Nummer.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_NR")]
        public String DebKredNumber { get; set; }

        /// <summary>
        /// Gibt die letzte Änderung wieder (Ändernungsdatum / Änderungszeit).
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gibt den letzten Benutzer der geändert hat.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        /// <summary>
        /// Entspricht der Datenbankschlössel im System.
        /// </summary>
        [DmsDataModelMapping("SYSROWID")]
        public String SysRowid { get; set; }
    }
}
