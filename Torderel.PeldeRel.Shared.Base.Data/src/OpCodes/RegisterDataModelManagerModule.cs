/*
 * Supplies the trace codes for register read, update, insert and delete, numbered 1 to 4. Create
 * builds each with 9, 9 and 34.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class RegisterDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.RegisterDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(OPDomain.Shared, 9, 9, 34, code, tags);
        }

        public static readonly OPCode Read = Create(1);

        /// <summary>
        /// Update is 2 and Insert is 3 here, unlike the folder module, so equal names do not imply
        /// equal numbers.
        /// </summary>
        public static readonly OPCode Update = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Delete = Create(4);
    }
}
