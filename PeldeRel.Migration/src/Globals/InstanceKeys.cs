namespace PeldeRel.Migration.Globals
{
    /// <summary>
    /// Instance keys usually are used in conjunction with the type catalog, where they are associated with a type or object,
    /// they also are used as keys for lookups in the type catalog, in order to retrieve an object that has been associated
    /// with them.
    /// <para>
    /// The typical use case for lookups using such keys, is when an associated object is an object instance, that needs to be
    /// referenced in various places but is otherwise undiscoverable at that place(the type is not inquirable).
    /// </para>
    /// </summary>
    public static class InstanceKeys
    {
        /// <summary>
        /// The unique key for the content workitem resource. This workitem serves as a content creating entity in order
        /// to start other work item operations on the type catalog.
        /// </summary>
        public const string ContentWorkItem = "PeldeRel.Migration.ContentWorkItem";
    }
}
