/*
 * Supplies the single recorder operation code used when query findings are turned into validation
 * items, built the same way as in the other module classes.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes
{
    public sealed class PrinciplesModule: PlugInUIDComponent
    {

        private const Module MODULE = Module.UIDPrinciples;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Bo, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }

        #region methods

        /// <summary>
        /// Code 1 under module UIDPrinciples, which the Module enum numbers as 3.
        /// </summary>
        public static readonly OPCode CreateValidationItems = Create(1);

        #endregion
    }

}
