/*
 * Holds the trace codes of the plug-in loader module, built the same way as the other modules'
 * codes so that module and number together identify a trace point.
 */
using PeldeRel.PlugIn.Dibu.Business;
using Torderel.DmsBase.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.PlugIn.Dibu.Business.OpCodes
{
    public sealed class DibuPlugInLoaderOpCodes : DibuComponent
    {
        private const Module MODULE = Module.PlugInLoader;
        /// <summary>
        /// Fixes domain, component, module and submodule, so callers only choose the number and
        /// optional tags.
        /// </summary>
        private static OPCode Create(
            int code,
            OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(
                   domain: OPDomain.Framework,
                   component: DibuConstants.RealTimeTracingComponent,
                   module: MODULE,
                   submodule: OPSubModule.NA,
                   code: code, tags: tags);
        }
        #region DibuPlugInLoader
        /// <summary>
        /// Numbers run from 1 to 4 across the region and the field after it, and each must stay
        /// unique within this module.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode LoadDocumentManagement = Create(2);
        public static readonly OPCode LoadViewer = Create(3);
        #endregion
        public static readonly OPCode LoadAndActivatePlugInPackage = Create(4);
    }
}
