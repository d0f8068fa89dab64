/*
 * Op-code component of the DMS migration (its services and wizards): the level below DmsApplication that the
 * migration's modules build their OPCodes on. Its number follows the components DmsApplication numbers.
 */
namespace PeldeRel.OpCodes
{
    public abstract class MigrationComponent : DmsApplication
    {
        protected const long COMPONENT = 23;

        protected enum Module
        {
            None = 0,
            ServiceTelemetry = 1,
            ActivateDmsServiceEntryPoint = 2,
            ActivateDmsManager = 3,
            MessagingObserver = 4,
            DatabaseController = 5,
        }
    }
}
