/*
 * Supplies the read, insert, update and delete trace codes for inbound document types, numbered 1
 * to 5 with ReadSingle first. Create builds each code with the fixed leading values 9, 9 and 25.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class InboundDocumentTypeDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.InboundDocumentTypeDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(OPDomain.Shared, 9, 9, 25, code, tags);
        }

        /// <summary>
        /// Number 1. Renumbering any field here changes the value traced for that operation, while
        /// the same names in sibling modules stay unaffected.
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
