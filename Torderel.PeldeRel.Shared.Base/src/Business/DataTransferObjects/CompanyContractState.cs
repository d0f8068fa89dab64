using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto repräsentiert N_VERTRAGS_STATUS.
    /// </summary>
    [DmsDto(typeof(ICompanyContractState))]
    [DmsDataModelTableName("N_VERTRAGS_STATUS")]
    public class CompanyContractState : DmsBaseDto, ICompanyContractState
    {
        /// <summary>
        /// Status des Vertrages.
        /// </summary>
        [DmsDataModelMapping("VERTRAGS_STATUS")]
        public String State { get; set; }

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
    }
}
