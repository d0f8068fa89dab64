/*
 * Lists the recorder operation codes that ValidationStrategy attaches to each scope and error
 * record, one per step of a run.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes
{
    public sealed class ValidationStrategyModule: PlugInUIDComponent
    {

        /// <summary>
        /// ValidationStrategy is value 1 in the Module enum, so these codes stay apart from the
        /// data-access codes even where the code number matches.
        /// </summary>
        private const Module MODULE = Module.ValidationStrategy;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Bo, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }

        #region methods

        public static readonly OPCode Execute = Create(1);

        public static readonly OPCode GetStatus = Create(2);

        public static readonly OPCode InitPlugInStatus = Create(3);

        public static readonly OPCode CheckMultipleUiD = Create(4);

        public static readonly OPCode GetExistingTables = Create(5);

        public static readonly OPCode CheckEmptyUiD = Create(6);

        public static readonly OPCode SetProposedData = Create(7);

        /// <summary>
        /// CheckCorrectUiD takes 8 although it runs first in Execute; the number names the
        /// operation and does not order it.
        /// </summary>
        public static readonly OPCode CheckCorrectUiD = Create(8);

        #endregion
    }

}
