/*
 * Builds the four trace codes for the invoice schema validation step, module value 6. It follows
 * the same Create pattern: fixed Dms domain, application 9 and component 27, this module's number
 * and an identifier from OPCodeIdentifier. Like the evaluation step module, the class is not
 * sealed and sits in the OpCodes.Modules namespace. The type initializer sets each field once as a
 * single static instance.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
/*!
 * \file
 * \brief   Defines all messages of interests for the Invoice Schema Validation Step Plug-In Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes.Modules
{
    /// <summary>
    /// Contains all OpCodes needed for the Invoice Schema Validation Step.
    /// </summary>
    public class InvoiceSchemaValidationStepModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>Invoice Schema Validation Step</c> component.
        /// </summary>
        private const Module MODULE = Module.InvoiceSchemaValidationStep;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Example: SchemaForXInvoiceValid passes (OPDomain.Dms, 9, 27, 6, 4, None). The tags
            // argument is None for every field here, the same as the parameter default.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }




        /// <summary>
        /// Signals that the schema validation of the Invoice file has started.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Starts the schema validation for a given kind of invoice file.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode ExecuteInternal = Create(
            OPCodeIdentifier.ExecuteInternal,
            OPCodeTags.None);




        /// <summary>
        /// Signals that the Invoice information for the step was loaded successfully.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Check is performed before the schema validation step to ensure that a ZUGFeRD Invoice has beed evaluated.
        ///           This check is important because the information produced by the EvaluationSteps Step is used in the Schema Step.
        /// 
        /// Parameters:
        ///         - None
        ///         
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetInvoiceInfoFromPreviousStep = Create(
            OPCodeIdentifier.GetInvoiceInfoFromPreviousStep,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the input ZUGFeRD file is valid against the Schema.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- The input ZUGFeRD is valid.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode SchemaForZugferdValid = Create(
            OPCodeIdentifier.SchemaForZugferdValid,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the input XRechnung file is valid against the Schema.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Check is performed if the input XRechnung file is valid against the Schema.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode SchemaForXInvoiceValid = Create(
            OPCodeIdentifier.SchemaForXInvoiceValid,
            OPCodeTags.None);

        /// <summary>
        /// Contains the OpCode identifiers.
        /// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Value 1 is shared with ExecuteInternal in the evaluation step module; only module 6
            /// against 5 keeps the codes apart.
            /// </summary>
            public const int ExecuteInternal = 1;
            /// <summary>
            /// Value 2 is the same identifier as SetInvoiceInfoForNextStep in the evaluation step
            /// module, again separated only by the module number.
            /// </summary>
            public const int GetInvoiceInfoFromPreviousStep = 2;
            /// <summary>
            /// Value 3 here and 4 below give one code for each of the two kinds named in
            /// XmlInvoiceType.
            /// </summary>
            public const int SchemaForZugferdValid = 3;
            /// <summary>
            /// Highest value in this module; a further operation would need a number outside 1 to
            /// 4.
            /// </summary>
            public const int SchemaForXInvoiceValid = 4;
        } //class OPCodeIdentifier
    } //class InvoiceSchemaValidationStepModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes.Modules
