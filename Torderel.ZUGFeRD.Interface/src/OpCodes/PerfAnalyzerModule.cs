/*
 * Builds the single trace code of the performance analyzer module, module value 1. It uses the
 * same Create pattern as the other module classes: fixed domain, application 9 and component 27,
 * plus this module's number and the identifier from OPCodeIdentifier.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines all messages of interests for the Performance Analyzer Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes
{
    /// <summary>
    /// Defines the <c>Performance Analyzer</c> OpCodes.
    /// </summary>
    public sealed class PerfAnalyzerModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>Performance Analyzer</c> component.
        /// </summary>
        private const Module MODULE = Module.PerfAnalyzer;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Interaction therefore becomes new OPCode(OPDomain.Dms, 9, 27, 1, 1, None); module
            // and identifier are both 1.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }





        /// <summary>
        /// Interaction profiling result.
		/// </summary>
        /// <description>
        /// Features:
        /// 		- Profiles the OPCodes that are called in the context of an instrumented Opcode.
        /// 
        /// Parameters: 
        /// 		- <c>Duration in microseconds (TimeSpan)</c>     
        /// 		- <c>Opcode name (string)</c>   
        /// 		- <c>Total code in microseconds (TimeSpan)</c>   
        ///         
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode Interaction = Create(
            OPCodeIdentifier.Interaction,
            OPCodeTags.None);





        /// <summary>
        /// Contains OpCode identifiers.
		/// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Only value in this module; a second operation would need a number other than 1 to
            /// get a distinct argument set.
            /// </summary>
            public const int Interaction = 1;

        } // class OPCodeIdentifier
    } // class PerfAnalyzerModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes
