/*
 * Op codes for the data access layer, built from the component and module 2. Each of the six
 * methods gets its own number from 1 to 6.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes
{
    public sealed class ErledigerDataAccessModule : PlugInErledigerComponent
    {
        #region Properties
        private const Module MODULE = Module.ErledigerDataAccessModule;
        #endregion

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.BusinessObject, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
        /// <summary>
        /// Adding a code means taking the next unused number, here 7, so existing recorded codes
        /// keep their meaning.
        /// </summary>
        public static readonly OPCode Read = Create(1);
        public static readonly OPCode ReadErledigerSzenario = Create(2);
        public static readonly OPCode MapFromDataRecord = Create(3);
        public static readonly OPCode ReadUserNames = Create(4);
        public static readonly OPCode ReadErledigerBothClean = Create(5);
        public static readonly OPCode ReadErledigerNotInXsUsrSchema = Create(6);
    }
}
