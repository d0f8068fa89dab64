/*
 * A row of I_BELEG (receipt) for LINQ to SQL: the document keys and the client id the plug-in pads to nine digits.
 */
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel
{
    [Table(Name = "I_BELEG")]
    public class Receipt : IndexTable
    {
        [Column(Name = "XHDOC", CanBeNull = true)]
        public override string Xhdoc { get; set; }

        [Column(Name = "XXSYSID")]
        public override int Xxsysid { get; set; }

        [Column(Name = "UNIQUE_DOK_ID", CanBeNull = true)]
        public override string Uid { get; set; }

        [Column(Name = "SYSINDEXSTATE", CanBeNull = true)]
        public override int SysIndexState { get; set; }

        [Column(Name = "BELEG_NR", CanBeNull = true)]
        public override int ItemNumber { get; set; }

        [DqToolPropertyItem(DisplayName = "Mandanten-ID", IsUsedForGroupKey = true, ShowInModifiedView = true, IsModifialbeByUser = true)]
        [Column(Name = "MANDANT_ID", CanBeNull = true)]
        public string ClientId { get; set; }
    }
}
