/*
 * Holds the recorder operation codes for the data-provider module: providing DMS data, providing
 * proposed data and handling browsing requests. Each is created once through Create with codes 1
 * to 3.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This type contains all OPCode definitions of the Module 'DeletedMandantDataProvider' of the Component 'DeletedMandantData'.
    /// </summary>
    internal class DeletedMandantDataProviderModule : PluginDeletedMandantComponent
    {
        /// <summary>
        /// Binds these codes to the DeletedMandantDataProvider module, keeping them apart from the
        /// same numbers used in other modules.
        /// </summary>
        private const Module MODULE = Module.DeletedMandantDataProvider;

        static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Torderel, (int)APPLICATION, (int)DmsApplication.Component.DeletedMandantData, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Operation: ProvideDmsData
        /// </summary>
        public static readonly OPCode ProvideDmsData = Create(1);

        /// <summary>
        /// Operation: ProvideProposedData
        /// </summary>
        public static readonly OPCode ProvideProposedData = Create(2);

        /// <summary>
        /// Operation: OnBrowsingRequested
        /// </summary>
        public static readonly OPCode OnBrowsingRequested = Create(3);
    }
}
