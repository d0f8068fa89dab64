/*
 * Op codes of the migration wizards' ActivateDmsGroupPresentation module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActivateDmsGroupPresentationModule : WizardComponent
    {
        /// <summary>
        /// Module.ActivateDmsGroupPresentation is 2 in WizardComponent's enum, so these OPCodes
        /// carry component 24 and module 2.
        /// </summary>
        private const Module MODULE = Module.ActivateDmsGroupPresentation;

        public static readonly OPCode ViewConfigureMachinesTableLayout = Create(1);

        /// <summary>
        /// ViewConstructor is 2 here and 7 in ActivateDmsPresentationModule; besides the code,
        /// their module values 2 and 3 keep the two OPCodes apart.
        /// </summary>
        public static readonly OPCode ViewConstructor = Create(2);

        public static readonly OPCode ViewCreateItemControl = Create(3);

        public static readonly OPCode ViewDispose = Create(4);

        public static readonly OPCode ViewDisposeItemControl = Create(5);

        public static readonly OPCode ViewModelConstructor = Create(6);

        public static readonly OPCode ViewModelGetStateImage = Create(7);

        public static readonly OPCode ViewModelSetStaticImages = Create(8);

        public static readonly OPCode ViewModelSetStaticTexts = Create(9);

        public static readonly OPCode ViewModelUpdateMachineStates = Create(10);

        public static readonly OPCode ViewOnLoad = Create(11);

        public static readonly OPCode ViewSetFontSize = Create(12);

        public static readonly OPCode ViewSetOwnerWorkItems = Create(13);

        /// <summary>
        /// Names are in alphabetical order with numbers 1 to 14 following it; keep existing numbers
        /// and give a new field 15 even if its name sorts earlier.
        /// </summary>
        public static readonly OPCode ViewUpdateItemControl = Create(14);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
