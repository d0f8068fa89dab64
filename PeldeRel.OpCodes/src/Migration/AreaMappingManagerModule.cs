/*
 * Op codes of the migration's AreaMappingManager module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the four op-code values, codes 1 to 4, of module 7 (AreaMappingManager)
    /// under component 23; callers only read its static fields.
    /// </summary>
    public sealed class AreaMappingManagerModule : MigrationComponent
    {
        private const Module MODULE = Module.AreaMappingManager;

        public static readonly OPCode UpdateAreaNames = Create(1);

        public static readonly OPCode UpdateAreaMappingChoice = Create(2);

        public static readonly OPCode UpdateAreaMappingConfiguration = Create(3);

        public static readonly OPCode ClearAreaMappingsWithAreaId = Create(4);

        /// <summary>
        /// Create(4) gives OPCode(DOMAIN, (int)APPLICATION, 23, 7, 4, 0) for
        /// ClearAreaMappingsWithAreaId, with tags left at zero.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
