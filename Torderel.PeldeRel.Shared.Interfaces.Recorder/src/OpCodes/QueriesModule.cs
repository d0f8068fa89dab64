/*
 * Trace codes of the Queries module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    public sealed class QueriesModule : SharedLayerComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.Queries), code, tags);
        }

        public static readonly OPCode SelectQuery = Create(1);

        public static readonly OPCode SelectSql = Create(2);

        public static readonly OPCode SelectDoc = Create(3);
    }
}
