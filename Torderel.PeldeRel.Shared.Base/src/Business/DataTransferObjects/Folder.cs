/*
 * Maps one row of N_ARP_ORDNER (a folder of the filing structure) to its identifier, ACL and name, its area (the
 * columns ARP_BEREICH_LINK and ARP_BEREICH_BEZ, related to the area's identifier and name through the mapping
 * metadata) and the shared system columns. The area is created on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(IFolder))]
    [DmsDataModelTableName("N_ARP_ORDNER")]
    public class Folder : DmsBaseDto, IFolder
    {
        private IArea _area;

        [DmsDataModelMapping("ARP_ORDNER_ID")]
        public Int32 Identifier { get; set; }

        [DmsDataModelMapping("ARP_ORDNER_ACL")]
        public String AccessControlList { get; set; }

        [DmsDataModelMapping("ARP_ORDNER_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMappings(new[] { "ARP_BEREICH_LINK", "ARP_BEREICH_BEZ" }, ForeignKeys = new[] { "ARP_BEREICH_LINK" })]
        public IArea Area
        {
            get { return _area ?? (_area = DmsServiceProvider.GetDto<IArea>()); }
            set { _area = value; }
        }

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
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Name={2}", this.GetType().Name, this.Identifier, this.Name);
        }
    }
}
