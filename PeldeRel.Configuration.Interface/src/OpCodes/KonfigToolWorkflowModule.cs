/*
 * Gives each work item a fixed trace code. Every code is built by Create from one shared prefix
 * plus a running number, here 1 through 7.
 */
namespace PeldeRel.Configuration.Interface.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>The trace codes of the configuration tool's work items (PeldeRel.Configuration.Workflow), one per work item.</summary>
    public static class KonfigToolWorkflowModule
    {
        /// <summary>
        /// Every code shares DMS, 18, 33 and 1, and only the last argument differs. For example,
        /// OfficeIntegrationFieldMappingWorkItem is OPCode(DMS, 18, 33, 1, 7). KonfigToolDataModule
        /// puts 41 in the third place, which keeps its codes apart from these.
        /// </summary>
        private static OPCode Create(int code) => new OPCode(OPDomain.DMS, 18, 33, 1, code);

        /// <summary>
        /// Two fields given the same number would produce identical codes, so a new work item needs
        /// the next unused number, which is 8.
        /// </summary>
        public static readonly OPCode AblagestrukturWorkItem = Create(1);
        public static readonly OPCode AblagestrukturDeleteWorkItem = Create(2);
        public static readonly OPCode DokumentstatusDeleteWorkItem = Create(3);
        public static readonly OPCode BelegstatusDeleteWorkItem = Create(4);
        public static readonly OPCode VerschlagwortungskniggeNewEditWorkItem = Create(5);
        public static readonly OPCode OfficeIntegrationAccessWorkItem = Create(6);
        public static readonly OPCode OfficeIntegrationFieldMappingWorkItem = Create(7);
    }
}
