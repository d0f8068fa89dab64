/*
 * Supplies the read, insert, update and delete trace codes for outbound document types, numbered 1
 * to 5 in the same layout as the type modules. Create builds each code with the fixed leading
 * values 9, 9 and 27.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class OutboundDocumentTypeDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.OutboundDocumentTypeDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(OPDomain.Shared, 9, 9, 27, code, tags);
        }

        /// <summary>
        /// Number 1. The values of Create(1) here and in OutboundTypeDataModelManagerModule differ
        /// only in the third fixed argument, 27 against 28.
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
