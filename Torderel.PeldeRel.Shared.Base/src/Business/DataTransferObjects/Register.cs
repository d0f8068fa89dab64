/*
 * Maps one row of N_ARP_REGISTER (a register of the filing structure) to its identifier, ACL and name, its folder
 * (the column ARP_ORDNER_LINK, related to the folder's identifier through the mapping metadata) and the shared system
 * columns. The folder is created on first access.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(IRegister))]
    [DmsDataModelTableName("N_ARP_REGISTER")]
    public class Register : DmsBaseDto, IRegister
    {
        private IFolder _folder;

        [DmsDataModelMapping("ARP_REGISTER_ID")]
        public Int32 Identifier { get; set; }

        [DmsDataModelMapping("ARP_REGISTER_ACL")]
        public String AccessControlList { get; set; }

        [DmsDataModelMapping("ARP_REGISTER_BEZ")]
        public String Name { get; set; }

        [DmsDataModelMappings(new[] { "ARP_ORDNER_LINK" }, ForeignKeys = new[] { "ARP_ORDNER_LINK" })]
        public IFolder Folder
        {
            get { return _folder ?? (_folder = DmsServiceProvider.GetDto<IFolder>()); }
            set { _folder = value; }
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
