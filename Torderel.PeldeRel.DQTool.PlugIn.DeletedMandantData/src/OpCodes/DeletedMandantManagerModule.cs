/*
 * Defines the single recorder operation code, Execute, for the manager module, built through
 * Create from the shared domain, component and module.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This type contains all OPCode definitions of the Module 'DeletedMandantManager' of the Component 'DeletedMandantData'.
    /// </summary>
    internal class DeletedMandantManagerModule : PluginDeletedMandantComponent
    {
        /// <summary>
        /// Keeps this Execute code distinct from ValidationStrategyModule.Execute, which also uses
        /// code 1.
        /// </summary>
        private const Module MODULE = Module.DeletedMandantManager;

        static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Torderel, (int)APPLICATION, (int)DmsApplication.Component.DeletedMandantData, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Operation: Execute
        /// </summary>
        public static readonly OPCode Execute = Create(1);
    }
}
