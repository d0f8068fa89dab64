/*
 * Supplies the trace codes for the file number data component. Numbers 1 to 5 cover single reads,
 * reads by criteria, insert, update and delete, and number 6 covers building the query statement.
 * Unlike the other modules, the class derives from SharedLayerDataExtsComponent, and its Create
 * passes 9, 29 and 3 as the fixed leading values.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class FileNumberDataModelManagerModule : SharedLayerDataExtsComponent
    {
        private const Module MODULE = Module.FileNumberDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // The second fixed value is 29 where the other modules use 9, and the third is 3. So
            // Create(6) here is a different value from
            // EmployeeDataModelManagerModule.QueryOperator, which also uses operation number 6.
            return new OPCode(OPDomain.Shared, 9, 29, 3, code, tags);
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

        /// <summary>
        /// Построение оператора запроса записей для базы данных
        /// </summary>
        public static readonly OPCode QueryOperator = Create(6);


    }
}
