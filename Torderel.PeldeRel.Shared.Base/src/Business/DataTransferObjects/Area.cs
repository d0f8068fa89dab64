/*
 * Maps one row of N_ARP_BEREICH (an area of the filing structure) to its identifier, ACL, name and description,
 * plus the shared system columns.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Registered as the IArea DTO; each mapping attribute ties a property to one N_ARP_BEREICH
    /// column by name.
    /// </summary>
    [DmsDto(typeof(IArea))]
    [DmsDataModelTableName("N_ARP_BEREICH")]
    public class Area : DmsBaseDto, IArea
    {
        [DmsDataModelMapping("ARP_BEREICH_ID")]
        public Int32 Identifier { get; set; }

        [DmsDataModelMapping("ARP_BEREICH_ACL")]
        public String AccessControlList { get; set; }

        [DmsDataModelMapping("ARP_BEREICH_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMapping("ARP_BEREICH_BEZ_DMS")]
        public String Description { get; set; }

        /// <summary>
        /// A DateTime, not nullable, so an unset stamp reads as DateTime.MinValue; SysIndexState
        /// likewise reads 0 when unset.
        /// </summary>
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
            // Invariant culture keeps the number free of local formatting, and GetType().Name
            // shows a derived type's name. For Identifier 5 and Name Tax it gives
            // Area;Identifier=5;Name=Tax, and a null Name leaves nothing after Name=.
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Name={2}", this.GetType().Name, this.Identifier, this.Name);
        }
    }
}
