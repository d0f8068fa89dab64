/*
 * Op codes that ValidationStrategy passes to its recorder scopes and error records. Each code
 * combines the business-object domain, delegation, the component, module 1 and a per-method
 * number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes
{
    public sealed class ValidationStrategyModule : PlugInErledigerComponent
    {
        #region Properties
        private const Module MODULE = Module.ValidationStrategy;
        #endregion

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.BusinessObject, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Numbers only need to be unique within this module, because the module number is part of
        /// each code.
        /// </summary>
        public static readonly OPCode Execute = Create(1);
        public static readonly OPCode GetStatus = Create(2);
        public static readonly OPCode InitPlugInStatus = Create(3);
        public static readonly OPCode CreateCustomGridFields = Create(4);
    }
}
