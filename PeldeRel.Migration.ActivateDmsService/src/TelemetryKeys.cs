/*
 * Holds telemetry keys built from a shared prefix; the activation key is recorded when the stored
 * state is updated to Activated.
 */
namespace PeldeRel.Migration.ActivateDmsService
{
    public static class TelemetryKeys
    {
        public static class ActivatePeldeRel
        {
            #region const

            private const string PrefixActivatePeldeRel = "ActivateDms.";

            public const string SystemActivated = PrefixActivatePeldeRel+"SystemActivated";

            #endregion
            
        }
    }
}
