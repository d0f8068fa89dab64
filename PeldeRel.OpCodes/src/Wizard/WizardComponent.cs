/*
 * Op-code component of the migration wizards (the migration assistant and the export assistant): the level below
 * DmsApplication that the wizards' modules build their OPCodes on. Its number follows the migration's component.
 */
namespace PeldeRel.OpCodes
{
    public abstract class WizardComponent : DmsApplication
    {
        protected const long COMPONENT = 24;

        protected enum Module
        {
            None = 0,
            ActionExecuters = 1,
            ActivateDmsGroupPresentation = 2,
            ActivateDmsPresentation = 3,
            CommunicationWorkItem = 4,
            ListMicropartWorkItem = 5,
            MigrationExpertConfigurationViewModel = 6,
            MigrationExpertConfigurationView = 7,
            OverviewView = 8,
            WizardTelemetry = 9,
        }
    }
}
