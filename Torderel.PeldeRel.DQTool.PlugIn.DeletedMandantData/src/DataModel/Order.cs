/*
 * An order (N_AUFTRAG) for LINQ to SQL: year number, name and the client it belongs to.
 */
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel
{
    [Table(Name = @"N_AUFTRAG")]
    public class Order
    {
        [Column(Name = @"AUFTRAG_AJ_NR", CanBeNull = true)]
        public string YearNumber { get; set; }

        [Column(Name = @"AUFTRAG_BEZ", CanBeNull = true)]
        public string Name { get; set; }

        [Column(Name = @"MANDANT_ID", CanBeNull = true)]
        public string ClientId { get; set; }

        [Column(Name = @"SYSINDEXSTATE", CanBeNull = true)]
        public int SysIndexState { get; set; }
    }
}
