/*
 * Declares the operation codes of module 17 of the services component. All six share the same
 * domain, application, component and module, and they differ only in their code number, from 1 to
 * 6.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class TorderelComponentResolverModule : ServiceComponent
    {
        private const Module MODULE = Module.TorderelComponentResolver;

        /// <summary>
        /// Create reads only constants, so the static readonly fields can be initialized in any
        /// order without using a value that has not been set yet.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode LocateComponent = Create(2);
        public static readonly OPCode SearchComponent = Create(3);
        public static readonly OPCode SearchByPathVariable = Create(4);
        public static readonly OPCode SearchByAppDomain = Create(5);
        public static readonly OPCode DeepSearch = Create(6);
    }
}
