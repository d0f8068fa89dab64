/*
 * Defines six tracing codes, numbered 1 to 6, for one more module of the plug-in. Each is created
 * once at type initialization through the private Create helper and then only read by callers.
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
    public sealed class ARPDataProviderModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design")
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ARPDataProvider;

        /// <summary>
        /// Generates an OpCode for ARPDataProviderModule with the given code and tags.
        /// </summary>
        /// <param name="code">The unique code that is appended to module identifier.</param>
        /// <param name="tags">tags contain further information (e.g. for restricted visibility, etc.</param>
        /// <returns>An OPCode object</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Passes 6 as the module number, which no other class here uses. GetOrdnerDescriptions
            // and GetRegisterDescriptions here (codes 2 and 3) share names with fields of the
            // class passing 4 (codes 21 and 22). Changing this number to 4 would give these two
            // fields the same argument lists as codes 2 and 3 of that class. New codes start at 7.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 6, code, tags);
        }

        /// <summary>
        /// invalid parameter, died `fc2af66353c67a891559a7f26452ac56`, qdb 4864
        /// </summary>
        public static readonly OPCode ProvideDmsData = Create(1, OPCodeTags.None);

        /// <summary>
        /// not found, died `8a6016ad23e9b64e6bfe7ae4ed2cc250`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerDescriptions = Create(2, OPCodeTags.None);

        /// <summary>
        /// not found, died `27eb5c56ceca6e92e9156a14da0e4a19`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptions = Create(3, OPCodeTags.None);

        /// <summary>
        /// not found, died `0f698673505b1accacc23e66983c9c6f`, qdb 4864
        /// </summary>
        public static readonly OPCode GetPreallocationData = Create(4, OPCodeTags.None);

        /// <summary>
        /// not found, died `5ed1b9e3316a81b90b592b7740eb9ae8`, qdb 4864
        /// </summary>
        public static readonly OPCode IsDmsProviderDataToLarge = Create(5, OPCodeTags.None);

        /// <summary>
        /// not found, died `ef99dc973f2ecaa17cd88d0ebcf5f039`, qdb 4864
        /// </summary>
        public static readonly OPCode OnBrowsingRequested = Create(6, OPCodeTags.None);
    }
}
