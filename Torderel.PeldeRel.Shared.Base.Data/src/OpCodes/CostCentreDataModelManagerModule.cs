/*
 * Trace codes of the CostCentreDataModelManager module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class CostCentreDataModelManagerModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.CostCentreDataModelManager), code, tags);
        }

        public static readonly OPCode Read = Create(1);

        public static readonly OPCode Insert = Create(2);

        public static readonly OPCode Update = Create(3);

        public static readonly OPCode Delete = Create(4);
    }
}
