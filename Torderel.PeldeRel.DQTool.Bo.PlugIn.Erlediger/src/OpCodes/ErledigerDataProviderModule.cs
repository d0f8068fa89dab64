/*
 * Op codes for ErledigerDataProvider, built from the component and module 4. DMS data lookup has
 * code 1 and proposed data has code 2.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes
{
    public sealed class ErledigerDataProviderModule : PlugInErledigerComponent
    {
        #region Properties
        private const Module MODULE = Module.ErledigerDataProviderModule;
        #endregion

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.BusinessObject, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
        public static readonly OPCode ProvideDmsData = Create(1);
        public static readonly OPCode ProvideProposedData = Create(2);
    }
}
