/*
 * Defines the trace codes for the validation-strategy module, covering execution, status queries
 * and the setup steps, each built once by Create with a fixed number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes
{
    #pragma warning disable AV1564 // Constant member in interface

    public sealed class ValidationStrategyModule : PlugInPersonComponent
    {
        private const Module MODULE = Module.ValidationStrategy;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // The fourth argument, 1, equals Module.ValidationStrategy; only the code number and
            // the tags vary from field to field.
            return new OPCode((OPDomain)15, 9, 62, 1, code, tags);
        }

        public static readonly OPCode Execute = Create(1);
        public static readonly OPCode GetStatus = Create(2);
        #region #### SETUP
        public static readonly OPCode InitPlugInStatus = Create( 3);
        public static readonly OPCode GetExistingTables = Create( 4);
        public static readonly OPCode GetCustomGridData = Create( 5);
        public static readonly OPCode CreateCustomGridFields = Create( 6);
        public static readonly OPCode CreatePluginDependencies = Create( 7);

        #endregion
    }
}
