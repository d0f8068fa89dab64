/*
 * Base for file managers that carry a prefix for output documents. The prefix is set once by the
 * constructor and afterwards is only readable, by derived classes and within the same assembly.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    /// <summary>
    /// Basisklasse für Datei-Manager mit verwendeten Präfix.
    /// </summary>
    public abstract class PrefixFileManagerBase
    {
        /// <summary>
        /// Prefixes, which are added to the output document.
        /// </summary>
        protected internal string Prefix { get; private set; }

        protected PrefixFileManagerBase(string prefix)
        {
            Prefix = prefix;
        }
    }
}
