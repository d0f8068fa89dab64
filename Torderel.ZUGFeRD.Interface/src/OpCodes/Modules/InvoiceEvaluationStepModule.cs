/*
 * Builds the eight trace codes for the invoice evaluation step, module value 5. The type
 * initializer makes each field as one static instance through Create. Create combines the fixed
 * Dms domain, application 9 and component 27 with module 5 and an identifier from
 * OPCodeIdentifier. Unlike the transformer, manager and transformation manager classes, this class
 * is not sealed and lives in the OpCodes.Modules namespace, so callers need that namespace to
 * reach it.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
/*!
 * \file
 * \brief   Defines all messages of interests for the Invoice Evaluation Step Plug-In Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes.Modules
{
    /// <summary>
    /// Contains all OpCodes needed for the Invoice Evaluation Step.
    /// </summary>
    public class InvoiceEvaluationStepModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>Invoice Evaluation Step</c> component.
        /// </summary>
        private const Module MODULE = Module.InvoiceEvaluationStep;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Example: InputInfoInvalid passes (OPDomain.Dms, 9, 27, 5, 3, None). ExecuteInternal
            // here and ExecuteInternal in the schema validation step module both use identifier 1,
            // so only the module argument, 5 against 6, separates them.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }





        /// <summary>
        /// Signals that the processing of the selected file has started.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Starts the retrival of an invoice object from the input files.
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
        /// Signals that the step has been successfully handled.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- The ZUGFeRD step was completed successfully.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode SetInvoiceInfoForNextStep = Create(
            OPCodeIdentifier.SetInvoiceInfoForNextStep,
            OPCodeTags.None);


        /// <summary>
        /// Signals that a Fatal Error occured in ZUGFeRD Step and Processing has ceased.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- This is a Failure description and further step descriptions are of no use.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode InputInfoInvalid = Create(
            OPCodeIdentifier.InputInfoInvalid,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the retrieval of the required Invoice information was completed.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Completed the retrieval of the Invoice information from a given input file.
        /// 
        /// Parameters: 
        /// 		- The input type that indicates the chosen type for the input document in checker workflow.
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetInvoiceInfoByFileType = Create(
            OPCodeIdentifier.GetInvoiceInfoByFileType,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the retrieval of the required Invoice information for XInvoice was completed.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Completed the retrieval of the required Invoice information for XInvoice.
        /// 
        /// Parameters: 
        /// 		- <c>Virtual file path of the XInvoice</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetInvoiceInfoForXInvoice = Create(
            OPCodeIdentifier.GetInvoiceInfoForXInvoice,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the retrieval of the required Invoice information for ZugFerd was completed.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Completed the retrieval of the required Invoice information for ZugFerd.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetInvoiceInfoForZugFerd = Create(
            OPCodeIdentifier.GetInvoiceInfoForZugFerd,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the retrieval of the scenario XML document from the XInvoice file was completed.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Completed the retrieval of the scenario XML document from the XInvoice file.
        /// 
        /// Parameters: 
        /// 		- None
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode GetScenarioXmlDocument = Create(
            OPCodeIdentifier.GetScenarioXmlDocument,
            OPCodeTags.None);

        /// <summary>
        /// Signals that the retrieval of the required Invoice information for <c>XInvoice</c> content was completed.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Completed the retrieval of the required Invoice information for XInvoice.
        /// 
        /// Parameters: 
        /// 		- <c>File Name</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode GetInvoiceInfoForXInvoiceContent = Create(
            OPCodeIdentifier.GetInvoiceInfoForXInvoiceContent,
            OPCodeTags.None);

        /// <summary>
        /// Contains the OpCode identifiers.
        /// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Value 1 matches ExecuteInternal in the schema validation step module, where module 6
            /// tells the two apart.
            /// </summary>
            public const int ExecuteInternal = 1;
            /// <summary>
            /// Value 2 is also used by GetInvoiceInfoFromPreviousStep in the schema validation step
            /// module. The identifiers line up, but the codes differ by module number.
            /// </summary>
            public const int SetInvoiceInfoForNextStep = 2;
            /// <summary>
            /// Value 3 produces (Dms, 9, 27, 5, 3, None) for InputInfoInvalid.
            /// </summary>
            public const int InputInfoInvalid = 3;
            /// <summary>
            /// Value 4 gives the file-type dispatch its own code, separate from the per-type codes
            /// 5 and 6 below.
            /// </summary>
            public const int GetInvoiceInfoByFileType = 4;
            /// <summary>
            /// Values 5 and 6 give XInvoice and ZugFerd separate codes, one for each member of
            /// XmlInvoiceType.
            /// </summary>
            public const int GetInvoiceInfoForXInvoice = 5;
            /// <summary>
            /// Value 6 produces (Dms, 9, 27, 5, 6, None) for GetInvoiceInfoForZugFerd.
            /// </summary>
            public const int GetInvoiceInfoForZugFerd = 6;
            /// <summary>
            /// Value 7 keeps the scenario document read apart from the XInvoice info codes 5 and 8.
            /// </summary>
            public const int GetScenarioXmlDocument = 7;
            /// <summary>
            /// Highest value in this module. It differs from GetInvoiceInfoForXInvoice (5) despite
            /// the similar name, so the two XInvoice codes never coincide.
            /// </summary>
            public const int GetInvoiceInfoForXInvoiceContent = 8;
        } //class OPCodeIdentifier
    } //class InvoiceEvaluationStepModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes.Modules
