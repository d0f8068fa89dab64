/*
 * Supplies the tracing codes of the module that passes 1 to the shared OPCode constructor,
 * thirteen fields numbered 1 to 13. As in the other module classes, each field is assigned once
 * during static initialization through Create and is read-only afterwards. Any code that traces
 * with one of these values therefore always gets the value fixed when the class was initialized.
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
    public sealed class ValidationStrategyModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design")
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ValidationStrategy;

        /// <summary>
        /// Generates an OpCode for ValidationModule with the given code and tags.
        /// </summary>
        /// <param name="code">The unique code that is appended to module identifier.</param>
        /// <param name="tags">tags contain further information (e.g. for restricted visibility, etc.)</param>
        /// <returns>An OPCode object</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Only the code varies between these fields. The first three arguments are the same
            // literals in every module class, and 1 is this module's number. For example, Execute
            // becomes the argument list (RealTimeTracing, 9, 62, 1, 1, None), while the field with
            // code 1 in the class passing 2 differs only in that fourth value. A new entry here
            // would take code 14; reusing any of 1 to 13 would reproduce an existing argument list
            // exactly.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 1, code, tags);
        }

        /// <summary>
        /// invalid parameter, died `d2142f8c8a90ab7a7f743f4ed3a95f06`, qdb 4864
        /// </summary>
        public static readonly OPCode Execute = Create(1, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `71c195db9d97658b13f894110f20e02b`, qdb 4864
        /// </summary>
        public static readonly OPCode FindIssueDocumentsBySql = Create(2, OPCodeTags.None);

        /// <summary>
        /// not found, died `Bc90b77fe109a14deccd7354e6c38ad8`, qdb 4864
        /// </summary>
        public static readonly OPCode FindPrinciples = Create(3, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `3b9131273366c23ff443f52a325a29ff`, qdb 4864
        /// </summary>
        public static readonly OPCode FindValuesForAutomaticCleanUp = Create(4, OPCodeTags.None);

        /// <summary>
        /// invalid parameter, died `76207760b8981b8f290b824337d3c160`, qdb 4864
        /// </summary>
        public static readonly OPCode IsARPCorrect = Create(5, OPCodeTags.None);

        /// <summary>
        /// not found, died `a82ecc6c97497a37583fb2efe74d13ff`, qdb 4864
        /// </summary>
        public static readonly OPCode InitPlugInStatus = Create(6, OPCodeTags.None);

        /// <summary>
        /// not found, died `80649de363843129c4f7f9f7320fd31f`, qdb 4864
        /// </summary>
        public static readonly OPCode GetGroups = Create(7, OPCodeTags.None);

        /// <summary>
        /// not found, died `ecd13e7bf92e28d2577b2dc86bb5afc0`, qdb 4864
        /// </summary>
        public static readonly OPCode GetResult = Create(8, OPCodeTags.None);

        /// <summary>
        /// not found, died `38eeb292ec78066b41a028b5fb91ce55`, qdb 4864
        /// </summary>
        public static readonly OPCode GetStatus = Create(9, OPCodeTags.None);

        /// <summary>
        /// not found, died `3e97f5418696fae20e319cab62619d8b`, qdb 4864
        /// </summary>
        public static readonly OPCode GetExistingTables = Create(10, OPCodeTags.None);

        /// <summary>
        /// not found, died `7bdb97524f3dbbe1f90de476cc3c707d`, qdb 4864
        /// </summary>
        public static readonly OPCode CreateCustomGridFields = Create(11, OPCodeTags.None);

        /// <summary>
        /// not found, died `7de6d59fda1df59229bbfbd041cfdba8`, qdb 4864
        /// </summary>
        public static readonly OPCode GetCustomGridData = Create(12, OPCodeTags.None);

        /// <summary>
        /// not found, died `Fd350272a79d5e2a255fbdcff96f0d5a`, qdb 4864
        /// </summary>
        public static readonly OPCode Initialize = Create(13, OPCodeTags.None);
    }
}
