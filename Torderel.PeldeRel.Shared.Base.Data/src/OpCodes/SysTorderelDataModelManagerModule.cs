/*
 * Trace codes of the SysTorderelDataModelManager module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class SysTorderelDataModelManagerModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.SysTorderelDataModelManager), code, tags);
        }

        public static readonly OPCode Read = Create(1);

        public static readonly OPCode Update = Create(2);
    }
}
