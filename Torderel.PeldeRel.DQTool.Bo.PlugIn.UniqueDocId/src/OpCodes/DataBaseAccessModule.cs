/*
 * Defines the operation codes that the membership-identifier data access passes to the recorder,
 * one per method.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes
{
    public sealed class DataBaseAccessModule: PlugInUIDComponent
    {

        /// <summary>
        /// Every code built here carries this module, which the Module enum numbers as 2.
        /// </summary>
        private const Module MODULE = Module.UIDDataAccess;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Codes differ only in the number passed in, while the domain, the second argument and
            // COMPONENT match the other module classes, so each field needs its own number within
            // this module.
            return new OPCode(OPDomain.Bo, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }

        #region methods

        public static readonly OPCode ExecuteMultipleUidQuery = Create(1);

        public static readonly OPCode ExecuteNullOrEmptyUidQuery = Create(2);

        public static readonly OPCode MapToDocResult = Create(3);

        public static readonly OPCode GetMultipleUidStatementByTable = Create(4);

        public static readonly OPCode GetNullOrEmptyUidStatementByTable = Create(5);

        public static readonly OPCode GetIntValueFromField = Create(6);

        /// <summary>
        /// Numbers identify operations rather than positions; a new operation takes the next unused
        /// number, here 9.
        /// </summary>
        public static readonly OPCode ExecuteUidNotCorrectQuery = Create(7);

        public static readonly OPCode GetUidNotCorrectStatementByTable = Create(8);

        #endregion
    }

}
