/*
 * Holds the service name passed to the service manager tool when changing the start type or
 * stopping.
 */
namespace PeldeRel.Migration.ActivateDmsService
{
    public static class ServiceKeys
    {
        #region const

        public const string ServiceName = "PeldeRel.Migration.ActivateDmsService";

        #endregion
    }
}
