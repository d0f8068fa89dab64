/*
 * Op codes of the migration wizards' ActivateDmsPresentation module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActivateDmsPresentationModule : WizardComponent
    {
        /// <summary>
        /// Module value 3 in WizardComponent's enum; with COMPONENT 24, each OPCode here is built
        /// from DOMAIN, APPLICATION, 24, 3, its code and tags.
        /// </summary>
        private const Module MODULE = Module.ActivateDmsPresentation;

        /// <summary>
        /// The four Controller codes are 1 to 4 only because the fields are in name order; the View
        /// and ViewModel codes follow up to 22.
        /// </summary>
        public static readonly OPCode ControllerOnActionClicked = Create(1);

        public static readonly OPCode ControllerOnActivatePeldeRelClicked = Create(2);

        public static readonly OPCode ControllerOnConfigurationChanged = Create(3);

        public static readonly OPCode ControllerOnLinkClicked = Create(4);

        public static readonly OPCode ViewConfigureBackgroundPanel = Create(5);

        public static readonly OPCode ViewConfigureHeadline = Create(6);

        public static readonly OPCode ViewConstructor = Create(7);

        public static readonly OPCode ViewCreateItemControl = Create(8);

        public static readonly OPCode ViewDispose = Create(9);

        public static readonly OPCode ViewDisposeItemControl = Create(10);

        /// <summary>
        /// ViewModelConstructor = Create(11) gives new OPCode(DOMAIN, (int)APPLICATION, 24, 3, 11,
        /// 0), while the field of the same name in ActivateDmsGroupPresentationModule is built from
        /// 24, 2 and 6.
        /// </summary>
        public static readonly OPCode ViewModelConstructor = Create(11);

        public static readonly OPCode ViewModelSetConfiguration = Create(12);

        public static readonly OPCode ViewModelSetStaticImages = Create(13);

        public static readonly OPCode ViewModelSetStaticTexts = Create(14);

        public static readonly OPCode ViewModelUpdateContent = Create(15);

        public static readonly OPCode ViewModelUpdateMachineStates = Create(16);

        public static readonly OPCode ViewOnLoad = Create(17);

        public static readonly OPCode ViewOnTableLayoutPanelSizeChanged = Create(18);

        public static readonly OPCode ViewSetBindings = Create(19);

        public static readonly OPCode ViewSetColors = Create(20);

        public static readonly OPCode ViewSetFontSize = Create(21);

        public static readonly OPCode ViewUpdateItemControl = Create(22);

        /// <summary>
        /// tags stays at its default 0 for all 22 fields of this class.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
