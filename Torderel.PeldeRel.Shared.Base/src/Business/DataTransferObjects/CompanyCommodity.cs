using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto für Leistungsverzeichnis.
    /// </summary>
    [DmsDto(typeof(ICompanyCommodity))]
    [DmsDataModelTableName("N_ARTIKEL")]
    public class CompanyCommodity : DmsBaseDto, ICompanyCommodity
    {
        /// <summary>
        /// Property für Guid.
        /// </summary>
        [DmsDataModelMapping("ARTIKEL_UID")]
        public String Guid { get; set; }

        /// <summary>
        /// Property für Identifier.
        /// </summary>
        [DmsDataModelMapping("ARTIKEL_ID")]
        public String Identifier { get; set; }

        /// <summary>
        /// Property für Nummer.
        /// </summary>
        [DmsDataModelMapping("ARTIKEL_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Property für Bezeichnung.
        /// </summary>
        [DmsDataModelMapping("ARTIKEL_BEZ")]
        public String Description { get; set; }

        /// <summary>
        /// Property für ClientId.
        /// </summary>
        [DmsDataModelMapping("MANDANT_ID")]
        public String ClientId { get; set; }

        /// <summary>
        /// Property für ClientNumber.
        /// </summary>
        [DmsDataModelMapping("MANDANT_NR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Gibt die letzte Änderung wieder (Ändernungsdatum / Änderungszeit).
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Property für SysModifyUser.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }
    }
}
