/*
 * Op codes of the migration wizards' WizardTelemetry module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class WizardTelemetryModule : WizardComponent
    {
        private const Module MODULE = Module.WizardTelemetry;

        /// <summary>
        /// UiInteraction = Create(1) yields new OPCode(DOMAIN, (int)APPLICATION, 24, 9, 1, 0), 9
        /// being the last value of WizardComponent's module enum.
        /// </summary>
        public static readonly OPCode UiInteraction = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
