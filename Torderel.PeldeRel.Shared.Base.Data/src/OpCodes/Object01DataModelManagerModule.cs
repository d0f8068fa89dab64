/*
 * Trace codes of the Object01DataModelManager module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class Object01DataModelManagerModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.Object01DataModelManager), code, tags);
        }

        public static readonly OPCode Read = Create(1);
    }
}
