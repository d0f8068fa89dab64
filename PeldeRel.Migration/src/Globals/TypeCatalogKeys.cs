namespace PeldeRel.Migration.Globals
{
    /// <summary>
    /// Type catalog keys can be used to access and identify certain types or objects that are registered to the the
    /// type catalog. An object is registered associated with a key, which in turn can be used later to retrieve the associated key.
    /// </summary>
    public static class TypeCatalogKeys
    {
        /// <summary>
        /// The unique key for the start page view control type. It can be used to produce instances(views) of the start page
        /// view control.
        /// </summary>
        public const string StartPageView = "PeldeRel.Migration.Presentation.StartPageView";
    }
}
