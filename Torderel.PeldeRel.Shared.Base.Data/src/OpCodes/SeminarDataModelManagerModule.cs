/*
 * Trace codes of the SeminarDataModelManager module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class SeminarDataModelManagerModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)((Module)100), code, tags);
        }

        public static readonly OPCode QueryOperator = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Delete = Create(3);
    }
}
