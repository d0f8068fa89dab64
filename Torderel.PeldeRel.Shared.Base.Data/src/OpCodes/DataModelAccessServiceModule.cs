/*
 * Trace codes of the DataModelAccessService module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class DataModelAccessServiceModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.DataModelAccessService), code, tags);
        }

        public static readonly OPCode AsDataModelAccess = Create(1);

        public static readonly OPCode InstantiateDataModelCompositeService = Create(2);

        public static readonly OPCode InstantiateBasicDataModelCompositeHandler = Create(3);
    }
}
