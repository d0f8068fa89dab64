/*
 * Op codes of the creation-date plug-in's recorder scopes (principles, data access, entry point).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.OpCodes
{
    public sealed class PrinciplesModule : DmsApplication
    {
        public static readonly OPCode CreateValidationItems = Create(1);
        public static readonly OPCode ReadIssueDocuments = Create(2);
        public static readonly OPCode Execute = Create(3);

        private static OPCode Create(int code) => new OPCode(OPDomain.Dms, (int)APPLICATION, (int)Component.DQTool, 1, code);
    }
}
