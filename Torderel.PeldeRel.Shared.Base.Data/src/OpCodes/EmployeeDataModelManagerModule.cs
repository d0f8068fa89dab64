/*
 * Supplies the trace codes for the employee data component. Numbers 1 to 5 cover single reads,
 * reads by criteria, insert, update and delete, and number 6 covers building the query statement.
 * Create gives each code the fixed leading values 9, 9 and 24, and
 * FileNumberDataModelManagerModule mirrors the same six numbers.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class EmployeeDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.EmployeeDataModelManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Every code shares OPDomain.Shared and 9, 9, 24. For example, QueryOperator is built
            // from those values followed by 6 and a tags value of 0.
            return new OPCode(OPDomain.Shared, 9, 9, 24, code, tags);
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
