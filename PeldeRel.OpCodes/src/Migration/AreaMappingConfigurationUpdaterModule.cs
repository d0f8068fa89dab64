/*
 * Op codes of the migration's AreaMappingConfigurationUpdater module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of op-code values for module 6 (AreaMappingConfigurationUpdater) of component
    /// 23; codes are numbered 1 to 21 in declaration order with no gaps or repeats.
    /// </summary>
    public sealed class AreaMappingConfigurationUpdaterModule : MigrationComponent
    {
        /// <summary>
        /// Cast to int in Create, giving 6 as the module number of every op code below.
        /// </summary>
        private const Module MODULE = Module.AreaMappingConfigurationUpdater;

        public static readonly OPCode Update = Create(1);

        public static readonly OPCode UpdateAreasDmsClassic = Create(2);

        /// <summary>
        /// IsStandardDmsClassicArea (3) and IsStandardDmsClassicAreaId (9) are separate op codes;
        /// only the number passed to Create, not the field name, sets the value, so renaming a
        /// field keeps its value.
        /// </summary>
        public static readonly OPCode IsStandardDmsClassicArea = Create(3);

        public static readonly OPCode UpdateAreaMappings = Create(4);

        public static readonly OPCode CreateDefaultMappingForAreaAndDoAutoMapping = Create(5);

        public static readonly OPCode CreateDefaultMappingForArea = Create(6);

        public static readonly OPCode CreateAreaMappingChoice = Create(7);

        public static readonly OPCode CreateAutoMapping = Create(8);

        public static readonly OPCode IsStandardDmsClassicAreaId = Create(9);

        public static readonly OPCode GetNextFreeIndividualArea = Create(10);

        public static readonly OPCode GetPrimaryAreaMappingType = Create(11);

        public static readonly OPCode UpdatePrimaryAreaMappingType = Create(12);

        public static readonly OPCode UpdateSecondaryAreaMapping = Create(13);

        public static readonly OPCode UpdateAreaMappingEnabledAndVisible = Create(14);

        public static readonly OPCode CreateDefaultAreasDms = Create(15);

        public static readonly OPCode RemoveNotExistingAreasAndMappings = Create(16);

        public static readonly OPCode DisableUnusedIndividualAreas = Create(17);

        public static readonly OPCode RemoveInvalidAreaMappings = Create(18);

        public static readonly OPCode UpdateIsUsedFlagOfAreasDms = Create(19);

        public static readonly OPCode UpdateSpecialCaseFileAreaMapping = Create(20);

        public static readonly OPCode IsAreaMappingConfigurationValid = Create(21);

        /// <summary>
        /// Builds each value from the shared constants plus the given code, e.g. Create(21) gives
        /// OPCode(DOMAIN, (int)APPLICATION, 23, 6, 21, 0); no field here passes tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
