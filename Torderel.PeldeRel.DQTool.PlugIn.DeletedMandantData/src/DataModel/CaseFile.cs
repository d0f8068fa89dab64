/*
 * A case file (N_AKTE) for LINQ to SQL: number, rubrum and the client it belongs to.
 */
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel
{
    [Table(Name = @"N_AKTE")]
    public class CaseFile
    {
        [Column(Name = @"RA_AKTEN_NR", CanBeNull = true)]
        public string Number { get; set; }

        [Column(Name = @"RA_RUBRUM", CanBeNull = true)]
        public string Rubrum { get; set; }

        [Column(Name = @"MANDANT_ID", CanBeNull = true)]
        public string ClientId { get; set; }

        [Column(Name = @"SYSINDEXSTATE", CanBeNull = true)]
        public int SysIndexState { get; set; }
    }
}
