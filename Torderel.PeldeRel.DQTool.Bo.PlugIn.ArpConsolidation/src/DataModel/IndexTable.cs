/*
 * Base contract for mapped index rows. Subclasses such as Document supply, as abstract settable
 * properties, the XDOKU link by abbreviation and key, the technical document id, the index state
 * and the item number.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.DataModel
{
    /// <summary>
    /// Representation einer Indextabelle
    /// </summary>
    public abstract class IndexTable : IIndexTable
    {
        /// <summary>
        /// Kürzel des Indexfeldes, welches an die XDOKU Tabelle verlinkt  
        /// </summary>
        public abstract string Xhdoc { get; set; }

        /// <summary>
        /// Primärschlüssel des Indexfeldes, welches an die XDOKU Tabelle verlinkt
        /// </summary>
        public abstract int Xxsysid { get; set; }

        /// <summary>
        /// Technische ID des Dokumentes
        /// </summary>
        public abstract string Uid { get; set; }

        public abstract int SysIndexState { get; set; }

        /// <summary>
        /// Document maps this to DOKU_NR, the number that batches are windowed on.
        /// </summary>
        public abstract int ItemNumber { get; set; }
    }
}
