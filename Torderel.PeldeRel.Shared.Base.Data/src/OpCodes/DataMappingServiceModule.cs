/*
 * Trace codes of the DataMappingService module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class DataMappingServiceModule : SharedLayerDataComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.DataMappingService), code, tags);
        }

        public static readonly OPCode MapToDto = Create(1);

        public static readonly OPCode GetDataMapper = Create(2);

        public static readonly OPCode GetDataMapperFromCache = Create(3);

        public static readonly OPCode GetDataMapperAsService = Create(4);
    }
}
