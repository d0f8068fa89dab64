/*
 * Opcodes for the ValidationStrategy recorder scopes. The static fields are created once, when the
 * class is first used. Their codes 1 to 4 must stay distinct, since only the code varies between
 * them.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.OpCodes
{
	/// <summary>
	///Class ValidationStrategyModule
	/// </summary>
	public sealed class ValidationStrategyModule : PlugInRebuildAuftragAjNrComponent
    {
        private const Module MODULE = Module.ValidationStrategy;
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Framework, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
        public static readonly OPCode Execute = Create(1);
        public static readonly OPCode GetStatus = Create(2);
        public static readonly OPCode Initialize = Create(3);
        public static readonly OPCode GetExistingTables = Create(4);
        
	}
}
