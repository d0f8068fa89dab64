/*
 * Holds the three tracing codes the data-model connection manager logs with: setting up or
 * resolving the database connection (1), resolving the database path (2) and resolving the
 * connection handler (3). Each is created once at type initialization through Create.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Provides constant definitions for <see cref="OPCode"/>s which are used by
    /// data-related module DataModelConnectionManager.
    /// </summary>
    public sealed class DataModelConnectionManagerModule : SharedLayerDataComponent
    {
        #region Instance support

        /// <summary>
        /// Constant module value; it makes code 1 here distinct from code 1 in the other data
        /// modules.
        /// </summary>
        private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.DmsDataModelConnectionManager;

        /// <summary>
        /// Numbers passed here only need to be unique within this module, and every field leaves
        /// the tags argument at none.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Combines the inherited domain, the data component in both component positions, this
            // module and the number into one code.
            return new OPCode(DOMAIN, (int)COMPONENT, (int)COMPONENT, (int)DataModelConnectionManagerModule.MODULE, code, tags);
        }

        #endregion Instance support

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with resolving/initialization of db-connection.
        /// </summary>
        public static readonly OPCode InitializeDatabaseConnection = Create(1);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with resolving of db-path.
        /// </summary>
        public static readonly OPCode GetDatabasePath = Create(2);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with resolving of connection handler.
        /// </summary>
        public static readonly OPCode GetConnectionHandler = Create(3);
    }
}
