using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto Auftragsakte.
    /// </summary>
    [DmsDto(typeof(ICompanyOrderfile))]
    [DmsDataModelTableName("N_AUFTRAGSAKTE")]
    public class CompanyOrderfile : DmsBaseDto, ICompanyOrderfile
    {
        /// <summary>
        /// Auftragsnummer.
        /// </summary>
        [DmsDataModelMapping("AUFTRAG_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Auftragsbezeichnung.
        /// </summary>
        [DmsDataModelMapping("AUFTRAG_BEZ")]
        public String Description { get; set; }

        /// <summary>
        /// Mandantennummer.
        /// </summary>
        [DmsDataModelMapping("MANDANT_NR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Letzte Änderung.
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// SysRowId.
        /// </summary>
        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }
    }
}
