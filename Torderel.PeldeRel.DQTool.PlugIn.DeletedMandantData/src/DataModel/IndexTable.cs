/*
 * Base of the plug-in's LINQ to SQL classes of index table rows (Document: I_ARCHIV, Receipt: I_BELEG): the link to the
 * document (XHDOC, XXSYSID), its unique id, index state and item number, which each mapped class declares with its
 * columns.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel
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
