/*
 * Defines the tracing codes that the composite data-model service writes with its log entries, one
 * per operation: obtaining the data-model manager (1), reading single, plain and multiple entries
 * (2–4), update, insert, delete and save (5–8), and query-operator requests (9). Each public field
 * is built once, during type initialization, by the private Create helper. Create stamps the
 * shared domain, the data component and this module's value onto the bare number. Callers only
 * read the static fields; no instances are made and nothing changes afterwards.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Provides constant definitions for <see cref="OPCode"/>s which are used by
    /// data-related module DataModelCompositeService.
    /// </summary>
    public sealed class DataModelCompositeServiceModule : SharedLayerDataComponent
    {
        #region Instance support

        /// <summary>
        /// Module value that keeps these codes apart from other data modules that reuse the same
        /// numbers. It is a constant, so it is already set when the static fields below call Create
        /// during type initialization.
        /// </summary>
        private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.DmsDataModelCompositeService;

        /// <summary>
        /// Builds one code from a number that must be unique inside this module only. Nothing here
        /// checks for duplicates, so a new field needs a number not used above, such as 10. Tags
        /// default to none, and every field in this class leaves them so.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // The component is passed as an int in both of the two positions after the domain,
            // followed by the module and the number; code 3 here thus yields the Read code of the
            // composite-service module.
            return new OPCode(DOMAIN, (int)COMPONENT, (int)COMPONENT, (int)DataModelCompositeServiceModule.MODULE, code, tags);
        }

        #endregion Instance support

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with data -model connection-manager.
        /// </summary>
        public static readonly OPCode GetDataModelManager = Create(1);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with reading of single entries.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(2);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with reading of entries.
        /// </summary>
        public static readonly OPCode Read = Create(3);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with reading of multiple entries.
        /// </summary>
        public static readonly OPCode ReadMultiple = Create(4);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with updating of entries.
        /// </summary>
        public static readonly OPCode Update = Create(5);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with inserting of entries.
        /// </summary>
        public static readonly OPCode Insert = Create(6);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with deleting of entries.
        /// </summary>
        public static readonly OPCode Delete = Create(7);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with saving.
        /// </summary>
        public static readonly OPCode Save = Create(8);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with requesting of query operators from data-model-manager..
        /// </summary>
        public static readonly OPCode QueryOperator = Create(9);
    }
}
