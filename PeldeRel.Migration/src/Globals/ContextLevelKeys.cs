namespace PeldeRel.Migration.Globals
{
    /// <summary>
    /// Context level keys can be used within the DMS application as keys to identify property bags. Property bags store
    /// named object with context defined meaning. This is a way to communicate a special important object within in case
    /// there is no direct access to the object.
    /// Those keys should be defined for every plugin and its specific usage to ensure unique definition and usage
    /// through the whole application.
    /// </summary>
    public static class ContextLevelKeys
    {
        /// <summary>
        /// Globally accessible key to identify application level objects which can be managed in a type catalog.
        /// </summary>
        public const string Application = "Application";
    }
}
