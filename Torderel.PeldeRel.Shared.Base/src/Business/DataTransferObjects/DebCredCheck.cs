using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto der N_DEBKRED_CHECK.
    /// </summary>
    [DmsDto(typeof(IDebCredCheck))]
    [DmsDataModelTableName("N_DEBKRED_CHECK")]
    public sealed class DebCredCheck: DmsBaseDto, IDebCredCheck
    {
        /// <summary>
        /// Satzart.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_CHECK")]
        public String Check { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DmsDataModelMapping("DEBKRED_BEZ")]
        public String Name { get; set; }

        /// <summary>
        /// Gibt die letzte Änderung wieder (Ändernungsdatum / Änderungszeit).
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        /// <summary>
        /// SysRowId.
        /// </summary>
        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }
    }
}
