namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten der PlugIns
    /// </summary>
    public static class PlugInKeys
    {
        /// <summary>
        /// Schlüssel für den FileSystemWatcher
        /// </summary>
        public const string FileSystemWatcher = "PeldeRel.Pea.FileSystemWatcher.PlugIn";

        /// <summary>
        /// Schlüssel für den INDI
        /// </summary>
        public const string Indi = "PeldeRel.Indi.AutomationExtender";
    }
}
