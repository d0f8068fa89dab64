/*
 * Trace codes of the ConnectionHandler module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Trace codes for the connection handler, exposed as static fields; the class holds no
    /// instance state.
    /// </summary>
    public sealed class ConnectionHandlerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// Every code shares the inherited DOMAIN, APPLICATION and COMPONENT and the
        /// ConnectionHandler module, so only the number sets codes apart; no field here passes
        /// tags, so all get OPCodeTags.None.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.ConnectionHandler), code, tags);
        }

        public static readonly OPCode ConnectionHandler = Create(1);

        public static readonly OPCode Dispose = Create(2);

        public static readonly OPCode BeginTransaction = Create(3);

        public static readonly OPCode CreatingSavePoint = Create(4);

        public static readonly OPCode CommitTransaction = Create(5);

        public static readonly OPCode RollbackTransaction = Create(6);

        public static readonly OPCode CloseSqlConnection = Create(7);
    }
}
