/*
 * Trace codes of the help provider service: its construction and each help request.
 */
namespace Torderel.PeldeRel.AppComponents.Business.DmsHelpProvider
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

    public sealed class DmsHelpProviderServiceModule : AppComponentsComponent
    {
        /// <summary>
        /// Create combines the base class's domain, application and component with this module's
        /// id, so a code number only has to be unique within this module.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.DmsHelpProviderService, code, tags);
        }

        /// <summary>
        /// Codes 1 and 2 are taken in this module; a new trace code needs another number.
        /// </summary>
        public static readonly OPCode ConstructorCall = Create(1);

        public static readonly OPCode ShowHelp = Create(2);
    }
}
