/*
 * Supplies the trace codes for the order composite service. Numbers 1 to 5 cover single reads,
 * reads by criteria, insert, update and delete, and number 6 covers Save. According to its
 * summary, Save stores processed orders and creates records where needed. Create builds each code
 * with the fixed leading values 9, 9 and 22.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class OrderDataModelCompositeServiceModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.OrderDataModelCompositeService;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // The third fixed value, 22, sits between the company (20), client (21) and client
            // group (23) modules. Only this value separates equal operation numbers across those
            // classes.
            return new OPCode(OPDomain.Shared, 9, 9, 22, code, tags);
        }

        /// <summary>
        /// Читает из базы данных запись по внуетрнему первичному идентификатору.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        /// <summary>
        /// Читает из базы данных записи по заданным критериям.
        /// </summary>
        public static readonly OPCode Read = Create(2);

        /// <summary>
        /// Создает новые записи и добавляет их в базу данных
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
        /// Сохранения информации об обработанных заказах в базу данных. При необходимости
        /// создаются новые записи
        /// </summary>
        public static readonly OPCode Save = Create(6);
    }
}
