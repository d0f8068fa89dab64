/*
 * Defines the recorder operation code for the cleanser module. Create joins the shared domain, the
 * inherited ApplicationId, the DeletedMandantData component and this module's enum value with a
 * per-operation code.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This type contains all OPCode definitions of the Module 'DeletedMandantCleanser' of the Component 'DeletedMandantData'.
    /// </summary>
    internal class DeletedMandantCleanserModule : PluginDeletedMandantComponent
    {
        private const Module MODULE = Module.DeletedMandantCleanser;

        static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Codes are unique only within one module, so the same number also appears in sibling
            // module classes.
            return new OPCode(OPDomain.Torderel, (int)APPLICATION, (int)DmsApplication.Component.DeletedMandantData, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Operation: CleanDeletedMandantIssues
        /// </summary>
        public static readonly OPCode CleanDeletedMandantIssues = Create(1);
    }
}
