/*
 * Supplies the trace codes for the client group data component, numbered 1 to 5 for single reads,
 * reads by criteria, insert, update and delete. Create builds each code with the fixed leading
 * values 9, 9 and 23.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class ClientGroupDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.ClientGroupDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Only code varies between the fields. Tags is never passed, so every code carries the
            // default of 0.
            return new OPCode(OPDomain.Shared, 9, 9, 23, code, tags);
        }

        /// <summary>
        /// Читает запись из базы данных по идентификатору
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        /// <summary>
        /// Читает запись из базы данных по разным условиям
        /// </summary>
        public static readonly OPCode Read = Create(2);

        /// <summary>
        /// Создает новые записи и записывает их в базу данных
        /// </summary>
        public static readonly OPCode Insert = Create(3);

        /// <summary>
        /// Записывает изменения в существующие записи
        /// </summary>
        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// Удаляет записи из базы данных
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }
}
