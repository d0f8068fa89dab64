/*
 * A client (N_MANDANT) for LINQ to SQL: the columns the deleted-client check joins on and lists.
 */
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel
{
    [Table(Name = @"N_MANDANT")]
    public class Client
    {
        [Column(Name = @"MANDANT_ID", CanBeNull = true)]
        public string ClientId { get; set; }

        [Column(Name = @"MANDANT_NR", CanBeNull = true)]
        public string ClientNumber { get; set; }

        [Column(Name = @"MANDANT_BEZ", CanBeNull = true)]
        public string ClientNotation { get; set; }

        [Column(Name = @"SYSINDEXSTATE", CanBeNull = true)]
        public int SysIndexState { get; set; }
    }
}
