/*
 * Base of the plug-in's LINQ to SQL classes of index table rows: the link to the document (XHDOC, XXSYSID), its unique
 * id, index state and item number.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel
{
    public abstract class IndexTable : IIndexTable
    {
        public abstract string Xhdoc { get; set; }

        public abstract int Xxsysid { get; set; }

        public abstract string Uid { get; set; }

        public abstract int SysIndexState { get; set; }

        public abstract int ItemNumber { get; set; }
    }
}
