/*
 * Defines five services-side codes, numbered 1 to 5, for the steps of building a composition
 * container: creating the aggregate catalog, adding assembly, directory and Torderel directory
 * catalogs, and building.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class CompositionContainerBuilderModule : ServiceComponent
    {
        private new const Module MODULE = Module.CompositionContainerBuilder;

        public static readonly OPCode AggregateCatalogCreate = Create(1);

        public static readonly OPCode AddAssemblyCatalog = Create(2);

        public static readonly OPCode AddDirectoryCatalog = Create(3);

        public static readonly OPCode AddTorderelDirectoryCatalog = Create(4);

        public static readonly OPCode Build = Create(5);

        /// <summary>
        /// Only the code number varies between calls, and the tags stay None for every field in
        /// this class.
        /// </summary>
        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
