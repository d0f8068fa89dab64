/*
 * Supplies the trace codes for the client composite service, numbered 1 to 6 in the same layout as
 * the order and company composite services. Create builds each code with the fixed leading values
 * 9, 9 and 21.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class ClientDataModelCompositeServiceModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.ClientDataModelCompositeService;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(OPDomain.Shared, 9, 9, 21, code, tags);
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
        /// Number 6, the last code in this module. It follows Delete in the same way as Save in the
        /// order composite service.
        /// </summary>
        public static readonly OPCode Save = Create(6);
    }
}
