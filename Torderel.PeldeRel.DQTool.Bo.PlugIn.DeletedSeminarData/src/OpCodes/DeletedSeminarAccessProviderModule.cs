/*
 * Holds the single opcode for statement execution in the access provider; a new opcode here needs
 * a number other than 100.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DeletedSeminarAccessProvider class
    /// </summary>
    public sealed class DeletedSeminarAccessProviderModule : OPCodeModel
    {
        public static OPCode<DeletedSeminarAccessProviderModule> ExecuteStatement = Register(100);
    }
}
