/*
 * Provides the fixed tracing codes of one plug-in module as public static readonly fields. Each
 * field is filled once, during type initialization, by handing a small code number to the private
 * Create helper. Create adds the arguments shared by all module classes and this module's own
 * number. Callers only read the fields afterwards.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>
    /// OpCodes for exception handling and real-time tracing in passive ARP.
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
    public sealed class DataBaseAccessModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design").
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ARPDataAccess;

        /// <summary>
        /// Generates an OpCode for ARPDataAccess with the given code and tags.
        /// </summary>
        /// <param name="code">The code that is appended to the  identifier.</param>
        /// <param name="tags">These tags contain further info (e.g. for restricted visibility, etc.).</param>
        /// <returns>An OpCode object.</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Everything except the code is fixed here, and 2 is the argument that sets this class
            // apart from the other module classes, which pass 1, 3, 4, 6 and 7. Codes in this
            // class are 1 and 3 through 7, so a new field should take a number not yet used here.
            // A repeated code would build two fields from identical arguments.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 2, code, tags);
        }

        /// <summary>
        /// invalid parameter, died `3a409e921ae6a6f9f2ebb872c737823d`, qdb 4864
        /// </summary>
        public static readonly OPCode ExecuteArpValidationQuery = Create(1, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `c21729226d352f696cbd8a85f327ec85`, qdb 4864
        /// </summary>
        public static readonly OPCode GetIntValueFromField = Create(3, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `899273c7c7f66831bb0cf2c0bd768d67`, qdb 4864
        /// </summary>
        public static readonly OPCode GetArpStatement = Create(4, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `ed749b58e2bd885125bdd4045059987a`, qdb 4864
        /// </summary>
        public static readonly OPCode GetDocumentsWithInvalidRegistersStatementByTable = Create(5, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `61306771e81b18d61927de53b87c1a21`, qdb 4864
        /// </summary>
        public static readonly OPCode GetDocumentsWhereBereichLinkDoesNotMatch = Create(6, OPCodeTags.None);
        /// <summary>
        /// invalid parameter, died `bea8112b823f7d5fa73eb4298f4c7e17`, qdb 4864
        /// </summary>
        public static readonly OPCode GetDocumentsWhereOrdnerLinkDoesNotMatch = Create(7, OPCodeTags.None);
    }
}
