/*
 * Declares the tracing codes for another plug-in module, twelve fields numbered 1 to 12. Like its
 * sibling classes, it does no work at run time beyond static initialization: each field calls
 * Create once with its number, and Create returns an OPCode whose other arguments are fixed
 * literals. The fields depend only on literals, so reordering their declarations changes nothing.
 * Renumbering one, however, changes the value every caller sees.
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
    public sealed class ARPPrinciplesModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design")
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ARPPrinciples;

        /// <summary>
        /// Generates an OPCode object with the given details.
        /// </summary>
        /// <param name="code">The unique code that is appended to module identifier.</param>
        /// <param name="tags">tags contain further information (e.g. for restricted visibility, etc.)</param>
        /// <returns>An OPCode object</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Passes 3 as the per-module argument, so FindIssues, code 12, is built as
            // (RealTimeTracing, 9, 62, 3, 12, None). Two same-named fields stay distinct through
            // this argument: ProvideProposedData is code 10 here and code 1 in the class passing
            // 7. Codes here run 1 to 12 without gaps, so a new field would take 13. Every field
            // passes None explicitly, so changing the default of the tags parameter would alter
            // none of them.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 3, code, tags);
        }

        /// <summary>
        /// invalid parameter, died `e9cf38b4f5068c43a26d365ed9ce873c`, qdb 4864
        /// </summary>
        public static readonly OPCode FindIncorrectAreaIdDescriptionConnection = Create(1, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `ac8f29e2e1b4fe570b58ca5841f9f015`, qdb 4864
        /// </summary>
        public static readonly OPCode FindIncorrectFolderIdDescriptionConnection = Create(2, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `4e4a2fa59c2bdd3775271774c3dcb55e`, qdb 4864
        /// </summary>
        public static readonly OPCode FindIncorrectRegisterIdDescriptionConnection = Create(3, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `e7011c79e961e0c46b60c900cefb3212`, qdb 4864
        /// </summary>
        public static readonly OPCode FindDeadRegister = Create(4, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `d8cb40a213cfb507b17afbbfdf930520`, qdb 4864
        /// </summary>
        public static readonly OPCode FindDeadFolder = Create(5, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `9bfece736c646cb682d49737b9cba0e9`, qdb 4864
        /// </summary>
        public static readonly OPCode HandleIssueDocument = Create(6, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `a183a16300c6290c0cd7f7c2c23f3f09`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsDocumentResult = Create(7, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `a2bd56fbc74f22efd53fc4fbf29c3bca`, qdb 4864
        /// </summary>
        public static readonly OPCode GetDocumentResult = Create(8, OPCodeTags.None);

        /// <summary>
        /// Not found error `e262ccf7ae880811a92ba142086efab6`, qdb 4864
        /// </summary>
        public static readonly OPCode CreateIssueGroups = Create(9, OPCodeTags.None);

        /// <summary>
        /// Not found error `aba93e3cfd54afca24439b1b530e0a75`, qdb 4864
        /// </summary>
        public static readonly OPCode ProvideProposedData = Create(10, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `dc80ccdff3cdc48e9cf9a80dc3bd6935`, qdb 4864
        /// </summary>
        public static readonly OPCode CreateIncorrectData = Create(11, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `EC7012f35cfe224340404243cbacb57b`, qdb 4864
        /// </summary>
        public static readonly OPCode FindIssues = Create(12, OPCodeTags.None);
    }
}
