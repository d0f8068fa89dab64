/*
 * Opcodes for the IssueHandler recorder scopes, one per method. Create builds each from the shared
 * component, the IssueHandler module and a code unique within this class, currently 1 to 4.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.OpCodes
{
	/// <summary>
	///Class IssueHandlerModule
	/// </summary>
	public sealed class IssueHandlerModule : PlugInRebuildAuftragAjNrComponent
    {
        private const Module MODULE = Module.IssueHandler;
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Framework, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
        public static readonly OPCode HandleDocuments = Create(1);
        public static readonly OPCode HandleGroups = Create(2);
        public static readonly OPCode ModifyDocumentResult = Create(3);
        public static readonly OPCode CreateCorrectAuftragAjNr = Create(4);
        
	}
}
