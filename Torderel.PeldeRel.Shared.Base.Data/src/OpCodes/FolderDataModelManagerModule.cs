/*
 * Supplies the trace codes for folder read, insert, update and delete, numbered 1 to 4 by the
 * private Create helper with the fixed leading values 9, 9 and 33.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// OP-Codes der FolderDataModelManager-Datenkomponente.
    /// </summary>
    public sealed class FolderDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.FolderDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Only code varies here, and tags is never passed, so it stays 0.
            return new OPCode(OPDomain.Shared, 9, 9, 33, code, tags);
        }

        public static readonly OPCode Read = Create(1);

        public static readonly OPCode Insert = Create(2);

        public static readonly OPCode Update = Create(3);

        public static readonly OPCode Delete = Create(4);
       
    }
}
