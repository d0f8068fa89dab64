/*
 * Base for the general trace codes of the add-on components: it fixes the component as
 * AppComponents and numbers its modules 0 to 7, and each module's value becomes part of its codes.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

public class AppComponentsComponent : DmsApplication
{
        protected new const Component COMPONENT = Component.AppComponents;

        protected enum Module
        {
            None = 0,
            WizardEmptyPageView = 1,
            WaitDialog = 2,
            PresentationServices = 3,
            DiagnosticsCockpit = 4,
            BaseServices = 5,
            Associations = 6,
            DocumentActions = 7,
            DmsHelpProviderService = 8,
            PRESENTATION_WIZARD_EMPTY_PAGE = WizardEmptyPageView,
            Presentation = PresentationServices
        }
}
