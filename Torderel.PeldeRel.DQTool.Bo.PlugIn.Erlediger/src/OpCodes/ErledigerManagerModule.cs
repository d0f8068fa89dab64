/*
 * Op codes for ErledigerManager's checks and field mapping, built from the component and module 3
 * with per-method numbers 1 to 4.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes
{
    public sealed class ErledigerManagerModule : PlugInErledigerComponent
    {
        #region Properties
        private const Module MODULE = Module.ErledigerManagerModule;
        #endregion

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.BusinessObject, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode ExecuteErledigerSzenarioOne = Create(1);
        public static readonly OPCode MapStandardFields = Create(2);
        /// <summary>
        /// Numbers follow declaration order, not scenario numbers: the fourth scenario has code 3,
        /// and MapStandardFields has code 2.
        /// </summary>
        public static readonly OPCode ExecutErledigerSzenarioFour = Create(3);
        public static readonly OPCode ExecuteErledigerNotInXsUsrSchema = Create(4);
    }
}
