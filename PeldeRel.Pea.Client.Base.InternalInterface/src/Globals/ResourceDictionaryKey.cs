namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten für ResourceDictionaries
    /// </summary>
    public static class ResourceDictionaryKey
    {
        /// <summary>
        /// Base
        /// </summary>
        public const string Base = "PeldeRel.Pea.Client.Base.Resources.Common";
    }
}
