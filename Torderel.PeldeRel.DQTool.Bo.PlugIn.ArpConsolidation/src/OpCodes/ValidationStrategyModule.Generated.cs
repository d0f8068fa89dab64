/*
 * Defines the trace codes for the steps of the validation strategy in the consolidation plug-in.
 * Each code is built once, as a static field, by one factory that fixes domain, layer and module,
 * so the codes differ only in their step number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.OpCodes
{
    public sealed class ValidationStrategyModule: PlugInArpConsolidationComponent
    {    
        private const PlugInArpConsolidationComponent.Module MODULE = PlugInArpConsolidationComponent.Module.ValidationStrategy;
    
        /// <summary>
        /// Builds a code in the application domain and layer for this module. The fourth argument
        /// is fixed at 1 for every code here, and tags default to none.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Application, (int)Layer.Application, (int)MODULE, 1, code, tags);

        }

        public static readonly OPCode Execute = Create(1);
        public static readonly OPCode GetStatus = Create(2);
        public static readonly OPCode Initialize = Create(3);
        public static readonly OPCode GetExistingTables = Create(4);
        public static readonly OPCode GetAreaIssues = Create(5);
        public static readonly OPCode GetFolderIssues = Create(6);
        public static readonly OPCode GetRegisterIssues = Create(7);
        public static readonly OPCode MergeIssuesFromSameDocument = Create(8);
        public static readonly OPCode AddIssues = Create(9);
        public static readonly OPCode CreateIssueGroups = Create(10);
    }
}
