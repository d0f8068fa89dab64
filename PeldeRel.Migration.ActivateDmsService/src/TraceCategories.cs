/*
 * Holds the category under which every traced error in this service is logged.
 */
namespace PeldeRel.Migration.ActivateDmsService
{
    public static class TraceCategories
    {
        #region const

        public const string ActivateDmsService = "PeldeRel.Migration.ActivateDmsService";

        #endregion
    }
}
