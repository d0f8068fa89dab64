/*
 * A row of I_ARCHIV for LINQ to SQL: the document keys and its area (id and name) that the plug-in compares with the
 * area's description.
 */
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.DataModel
{
    [Table(Name = "I_ARCHIV")]
    public class Document : IndexTable
    {
        [Column(Name = "XHDOC", CanBeNull = true)]
        public override string Xhdoc { get; set; }

        [Column(Name = "XXSYSID")]
        public override int Xxsysid { get; set; }

        [Column(Name = "UNIQUE_DOK_ID", CanBeNull = true)]
        public override string Uid { get; set; }

        [Column(Name = "SYSINDEXSTATE", CanBeNull = true)]
        public override int SysIndexState { get; set; }

        [Column(Name = "DOKU_NR", CanBeNull = true)]
        public override int ItemNumber { get; set; }

        [DqToolPropertyItem(DisplayName = "BereichId", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_BEREICH_ID", CanBeNull = true)]
        public int? BereichId { get; set; }

        [DqToolPropertyItem(DisplayName = "Bereich", IsUsedForGroupKey = true, ShowInModifiedView = true)]
        [Column(Name = "ARP_BEREICH_BEZ", CanBeNull = true)]
        public string BereichBez { get; set; }
    }
}
