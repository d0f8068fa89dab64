using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto Vorgang.
    /// </summary>
    [DmsDto(typeof(ICompanyIncident))]
    [DmsDataModelTableName("N_VORGANG")]
    public class CompanyIncident : DmsBaseDto, ICompanyIncident
    {
        /// <summary>
        /// Vorgangsnummer.
        /// </summary>
        [DmsDataModelMapping("VORGANG_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Vorgangsbezeichnung.
        /// </summary>
        [DmsDataModelMapping("VORGANG_BEZ")]
        public String Description { get; set; }

        /// <summary>
        /// Mandant ID.
        /// </summary>
        [DmsDataModelMapping("MANDANT_ID")]
        public String ClientId { get; set; }

        /// <summary>
        /// Mandantennummer.
        /// </summary>
        [DmsDataModelMapping("MANDANT_NR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Letzter Änderer.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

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
