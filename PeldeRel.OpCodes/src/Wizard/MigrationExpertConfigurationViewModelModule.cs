/*
 * Op codes of the migration wizards' MigrationExpertConfigurationViewModel module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class MigrationExpertConfigurationViewModelModule : WizardComponent
    {
        /// <summary>
        /// Module value 6 in WizardComponent's enum, one below MigrationExpertConfigurationView's
        /// 7, so a view-model code and a view code with the same number still differ.
        /// </summary>
        private const Module MODULE = Module.MigrationExpertConfigurationViewModel;

        public static readonly OPCode Init = Create(1);

        /// <summary>
        /// Codes 1 and 2 follow declaration order; a new field takes 3.
        /// </summary>
        public static readonly OPCode SetMigrationConfiguration = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
