/*
 * Supplies the read, insert, update and delete trace codes for outbound types, numbered 1 to 5
 * with ReadSingle first. Create builds each with the fixed values 9, 9 and 28, one below the
 * outbound document type module's 27.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class OutboundTypeDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.OutboundTypeDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(OPDomain.Shared, 9, 9, 28, code, tags);
        }

        /// <summary>
        /// ReadSingle takes number 1, which pushes Read to 2 and Delete to 5. The layout is the
        /// same as in the inbound and outbound type modules.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        /// <summary>
        /// Читает записси из базы данных по разным условиям
        /// </summary>
        public static readonly OPCode Read = Create(2);

        /// <summary>
        /// Создает новые записси и записывает их в базу данных
        /// </summary>
        public static readonly OPCode Insert = Create(3);

        /// <summary>
        /// Записывает изменения в существующие записси
        /// </summary>
        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// Удаляет записси из базы данных
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }
}
