namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten für Torderel Options Entry Keys
    /// </summary>
    public static class OptionsEntryKeys
    {
        /// <summary>
        /// Konstante für PEA Optionen-Schlüssel
        /// </summary>
        public const string Pea = "Options.Pea";
    }
}
