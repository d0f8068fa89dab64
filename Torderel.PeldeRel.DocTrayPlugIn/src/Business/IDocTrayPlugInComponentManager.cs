namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// This component manager allow access to checks which DocTrayPlugIn Features are installed.
    /// </summary>
    public interface IDocTrayPlugInComponentManager
    {
        /// <summary>
        /// Gets a value indicating whether taxbookingassistant is installed.
        /// </summary>
        /// <value><c>true</c> if BuchungsassistentInstalled; otherwise, <c>false</c>.</value>
        bool IsBuchungsassistentInstalled { get; }

        /// <summary>
        /// Gets a value indicating whether [tasks installed].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [tasks installed]; otherwise, <c>false</c>.
        /// </value>
        bool TasksInstalled { get; }

        /// <summary>
        /// Gets a value indicating whether [erforderliche bp ordner anzeigen] is modified.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [erforderliche bp ordner anzeigen]; otherwise, <c>false</c>.
        /// </value>
        bool UseResponsibilityBpFolderTaxIndexMask { get; }
    }
}
