/*
 * Op codes of the migration wizards' MigrationExpertConfigurationView module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class MigrationExpertConfigurationViewModule : WizardComponent
    {
        private const Module MODULE = Module.MigrationExpertConfigurationView;

        /// <summary>
        /// OnLoad = Create(1) gives new OPCode(DOMAIN, (int)APPLICATION, 24, 7, 1, 0);
        /// OverviewViewModule's OnLoad differs by module 8 and code 3.
        /// </summary>
        public static readonly OPCode OnLoad = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
