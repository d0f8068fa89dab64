/*
 * Event data for SelectionChanged that carries the index data of the newly selected document,
 * fixed at construction. ToString gives "<null>" when there is no data, otherwise "Id=" plus the
 * Id or "<null>". An Id of "A12" gives "Id=A12".
 */
namespace PeldeRel.PlugIn.Dibu
{
    using System;

    /// <summary>
    ///     Provides information about changes of the document selection.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public class DibuSelectionChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="DibuSelectionChangedEventArgs"/> class.</summary>
        /// <param name="data">The new document index data.</param>
        public DibuSelectionChangedEventArgs(DibuIndexData data)
        {
            // Null is accepted as is, and ToString handles it. The reference is stored, so later
            // edits to that object are visible to handlers.
            this.Data = data;
        }

        /// <summary>Gets the index data.</summary>
        /// <value>The index data.</value>
        public DibuIndexData Data { get; }

        /// <summary cref="object.ToString" />
        /// <remarks>Currently return the document identifier in the format "Id=&lt;xyz&gt;".</remarks>
        public override string ToString() => this.Data == null ? "<null>" : "Id=" + (this.Data.Id ?? "<null>");
    }
}
