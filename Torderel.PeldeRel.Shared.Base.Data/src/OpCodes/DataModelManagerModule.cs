/*
 * Trace codes of the DataModelManager module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// The module part of each code here is Module.DmsDataModelManager, not a value named after
    /// this class.
    /// </summary>
    public sealed class DataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// Only the number varies between the codes built here; tags stay None for every field
        /// shown.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.DmsDataModelManager), code, tags);
        }

        public static readonly OPCode DataModelConnectionManager = Create(1);

        /// <summary>
        /// Numbers belong to this module alone: Read is 2 and Insert 4 here, while other modules
        /// give them other numbers, so a trace is read by module and number together.
        /// </summary>
        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Update = Create(3);

        public static readonly OPCode Insert = Create(4);

        public static readonly OPCode Delete = Create(5);

        public static readonly OPCode ExecuteScalar = Create(6);

        public static readonly OPCode AddPropertiesAsSqlParameters = Create(7);

        public static readonly OPCode AddPropertyValueAsSqlParameter = Create(8);

        public static readonly OPCode OperationCount = Create(9);

        public static readonly OPCode DataModelAccessService = Create(10);
    }
}
