/*
 * Holds the data for one document to import: an index data object created with the instance and
 * filled in place, plus a file list that grows only through AddFile. ImportDocuments receives a
 * sequence of these.
 */
namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Messages;

    /// <summary>
    ///     Provides data necessary to import a document.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public sealed class DibuImportData
    {
        /// <summary>
        /// List of files.
        /// </summary>
        private readonly IList<DibuFileInfo> files = new List<DibuFileInfo>();

        /// <summary>
        ///     Gets the index data of the document to import.
        /// </summary>
        public DibuIndexData IndexData { get; } = new DibuIndexData();

        /// <summary>
        /// Get the collection of files.
        /// </summary>
        public IEnumerable<DibuFileInfo> Files => this.files;     

        /// <summary>
        ///     adds provided file to the internal collection.
        /// </summary>
        public void AddFile(DibuFileInfo dibuFileInfo)
        {
            // A null entry is rejected, so Files never yields null. Duplicates are not checked,
            // and files keep the order in which they were added.
            Guard.ArgumentNotNull(dibuFileInfo, nameof(dibuFileInfo));
            this.files.Add(dibuFileInfo);
        }   
    }
}
