/*
 * Op codes of the migration wizards' ActivateDmsPresentation module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActivateDmsPresentationModule : WizardComponent
    {
        private const Module MODULE = Module.ActivateDmsPresentation;

        public static readonly OPCode ControllerOnActionClicked = Create(1);

        public static readonly OPCode ControllerOnActivatePeldeRelClicked = Create(2);

        public static readonly OPCode ControllerOnConfigurationChanged = Create(3);

        public static readonly OPCode ControllerOnLinkClicked = Create(4);

        public static readonly OPCode ViewModelConstructor = Create(5);

        public static readonly OPCode ViewModelSetConfiguration = Create(6);

        public static readonly OPCode ViewModelSetStaticImages = Create(7);

        public static readonly OPCode ViewModelSetStaticTexts = Create(8);

        public static readonly OPCode ViewModelUpdateContent = Create(9);

        public static readonly OPCode ViewModelUpdateMachineStates = Create(10);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
