/*
 * Describes a context-menu item by key and display text, with an optional OnQueryStatus callback
 * that takes the item key and a repository entry.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Receives the entry key and the repository entry and returns a bool; an entry whose
    /// OnQueryStatus is null has no callback to invoke.
    /// </summary>
    public delegate bool OnQueryStatus(string key, DmsClassicRepositoryEntry dmsClassicRepositoryEntry);

    /// <summary>
    /// ContextMenuEntry class
    /// </summary>
    public class ContextMenuEntry
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the on query status.
        /// </summary>
        /// <value>
        /// The on query status.
        /// </value>
        public OnQueryStatus OnQueryStatus { get; set; }
    }
}
