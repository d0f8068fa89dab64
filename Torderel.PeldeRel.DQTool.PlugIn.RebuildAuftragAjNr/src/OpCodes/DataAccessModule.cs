/*
 * Opcodes for the DataAccess recorder scopes. Create fixes every field except the per-module code,
 * so each new opcode here needs an unused code, the next being 3.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.OpCodes
{
    /// <summary>
    ///Class DataAccessModule
    /// </summary>
    public sealed class DataAccessModule : PlugInRebuildAuftragAjNrComponent
    {
        private const Module MODULE = Module.DataAccess;
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Framework, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
        public static readonly OPCode ReadDocumentIssues = Create(1);
        public static readonly OPCode ReadMetaType = Create(2);
        
	}
}
