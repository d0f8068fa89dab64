/*
 * Op codes of the migration's SplitDatabaseConfigurationService module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class SplitDatabaseConfigurationServiceModule : MigrationComponent
    {
        private const Module MODULE = Module.SplitDatabaseConfigurationService;

        /// <summary>
        /// Codes 1 to 3 follow declaration order; adding a field means taking 4, because
        /// renumbering would change the OPCodes that existing fields return.
        /// </summary>
        public static readonly OPCode UpdateConfiguration = Create(1);

        public static readonly OPCode ResetAutomaticallySplitToTheDefaultConfiguration = Create(2);

        public static readonly OPCode CalculateCurrentThresholdInBytes = Create(3);

        /// <summary>
        /// All three fields rely on the default tags value 0.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
