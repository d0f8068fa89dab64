/*
 * Defines a single tracing code for its module, created once at type initialization through the
 * private Create helper.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>
    /// OpCodes for exception handling and real-time tracing in active ARP.
    /// The error identified by "DRTT_xx_xxxxxxxx" is created from the concatenation of the following terms: 
    /// </summary>
    /// <authorized>
    /// method domain: xx 
    /// method module: xxxxxxxx 
    /// calling class domain: hardcoded "0F" 
    /// calling class module: x 
    /// calling class number: hardcoded "3E" 
    /// xx must not be F0-FF; this range is provided by RTT for foreign DMS type registration 
    /// </authorized>
    public sealed class ARPPropesedDataProviderModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design")
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ARPPropesedDataProvider;

        /// <summary>
        /// Generates an OpCode for ARPPropesedDataProviderModule with the given code and tags.
        /// </summary>
        /// <param name="code">The unique code that is appended to module identifier.</param>
        /// <param name="tags">tags contain further information (e.g. for restricted visibility, etc.).</param>
        /// <returns>An OPCode object.</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Module number 7 sets this class apart. Its only field, ProvideProposedData with code
            // 1, shares its name with code 10 of the class passing 3 and differs from it in both
            // numbers. A second field here would take code 2.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 7, code, tags);
        }

        /// <summary>
        /// Not found error `Db7b13ef470d3ebf0cc2790387cb50bf`, qdb 4864
        /// </summary>
        public static readonly OPCode ProvideProposedData = Create(1, OPCodeTags.None);
    }
}
