/*
 * Op codes of the migration wizards' ActivateDmsGroupPresentation module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActivateDmsGroupPresentationModule : WizardComponent
    {
        private const Module MODULE = Module.ActivateDmsGroupPresentation;

        public static readonly OPCode ViewModelConstructor = Create(1);

        public static readonly OPCode ViewModelGetStateImage = Create(2);

        public static readonly OPCode ViewModelSetStaticImages = Create(3);

        public static readonly OPCode ViewModelSetStaticTexts = Create(4);

        public static readonly OPCode ViewModelUpdateMachineStates = Create(5);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
