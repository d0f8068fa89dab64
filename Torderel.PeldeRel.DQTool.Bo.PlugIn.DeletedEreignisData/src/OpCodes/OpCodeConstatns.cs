/*
 * The recorder reason the deleted-event plug-in's scopes are written under.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes
{
    internal static class OpCodeConstatns
    {
        internal const Reasons Reason = Reasons.Infrastructure;
    }
}
