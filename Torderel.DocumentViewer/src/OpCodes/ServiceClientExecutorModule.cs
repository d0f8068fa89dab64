/*
 * Declares operation codes 1 and 2 for module 18 of the services component. Create supplies the
 * shared domain, application 39 and component, so each field only contributes its own number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ServiceClientExecutorModule : ServiceComponent
    {
        private const Module MODULE = Module.ServiceClientExecutor;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode CallService = Create(1);
        public static readonly OPCode ThrowsAnExceptionIfInstanceIsNull = Create(2);
    }
}
