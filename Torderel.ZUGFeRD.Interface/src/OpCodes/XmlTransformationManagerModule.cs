/*
 * Builds the fourteen trace codes for the XML transformation manager module, module value 2. As in
 * the other module classes, the type initializer creates each public field once through a private
 * Create. Create fixes domain Dms, application 9 and component 27 and adds this module's number;
 * only the identifier from the nested OPCodeIdentifier class differs between fields. Because
 * Create reads only compile-time constants, the order in which the fields are initialized has no
 * effect on their values.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines all messages of interests for the Xml Transformation Manager Plug-In Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes
{
    /// <summary>
    /// Defines the <c>Xml Transformation Manager</c> OpCodes.
    /// </summary>
    public sealed class XmlTransformationManagerModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>Xml Transformation Manager</c> component.
        /// </summary>
        private const Module MODULE = Module.XmlTransformationManager;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Example: GetTransformStepFromSourcePath passes (OPDomain.Dms, 9, 27, 2, 14, None).
            // Each module class declares its own Create because the MODULE constant it reads is
            // private to that class. Moving Create into a base class would lose the per-module
            // value.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }





        /// <summary>
		/// Completed the retrieval of XSLT.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Returns the stream for the XSL or throws exception for no XSL.
		/// 
		/// Parameters: 
		/// 		- <c>Version</c>
		/// 
		/// Return value:
		/// 		- <c>XSLT version</c>
		/// </description>
		public static readonly OPCode TryGetXsl = Create(
            OPCodeIdentifier.TryGetXsl,
            OPCodeTags.None);




        /// <summary>
        /// Completed the determination of ZUGFeRD version.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns the ZUGFeRD version for the XSLT input type.
        /// 
        /// Parameters: 
        /// 		- <c>Input Type</c>
        /// 
        /// Return value:
        /// 		- <c>ZUGFeRD version</c>
        /// </description>
        public static readonly OPCode DetermineXinvoiceVersion = Create(
            OPCodeIdentifier.DetermineXinvoiceVersion,
            OPCodeTags.None);





		/// <summary>
		/// Executed XSLT.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Applies the XSLT to given XML file.
		/// 
		/// Parameters: 
		/// 		- <c>None</c>
		/// 
		/// Return value:
		/// 		- <c>Error Information</c>
		/// </description>
		public static readonly OPCode Execute = Create(
            OPCodeIdentifier.Execute,
            OPCodeTags.None);





        /// <summary>
        /// Completed the cleanup of temporary files.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Deletes temporary files created in the previous XSLT transformation.
        /// 
        /// Parameters: 
        /// 		- <c>None</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode CleanUpPreviousOutput = Create(
            OPCodeIdentifier.CleanUpPreviousOutput,
            OPCodeTags.None);





        /// <summary>
        /// Completed the creation of XML transform chain.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Identifies the XSLT scripts required and creates a transform chain to create XInvoice stream.
        /// 
        /// Parameters: 
        /// 		- <c>Version</c>
        /// 
        /// Return value:
        /// 		- <c>XSLT(s) versions</c>
        /// </description>
        public static readonly OPCode ChainTransformSteps = Create(
            OPCodeIdentifier.ChainTransformSteps,
            OPCodeTags.None);





        /// <summary>
        /// Completed the Retrieval of XSL stream.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns the filestream for the specified XSLT version.
        /// 
        /// Parameters: 
        /// 		- <c>XSLT version</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode GetXslFileStream = Create(
            OPCodeIdentifier.GetXslFileStream,
            OPCodeTags.None);





        /// <summary>
        /// Completed the execution of XSLT step.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Transform the XML for the XSLT step based on input type.
        /// 
        /// Parameters: 
        /// 		- <c>Input Type</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode ExecuteStep = Create(
            OPCodeIdentifier.ExecuteStep,
            OPCodeTags.None);





        /// <summary>
		/// Completed retrieving attachments from the XInvoice.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Adds linked documents embedded in XInvoice to the provided dictionary.
		/// 
		/// Parameters: 
		/// 		- <c>Dictionary of XML Attachments</c>
		/// 
		/// Return value:
		/// 		- <c>Error Information</c>
		/// </description>
		public static readonly OPCode TryGetAttachments = Create(
            OPCodeIdentifier.TryGetAttachments,
            OPCodeTags.None);





        /// <summary>
        /// Completed the retrieval of XSL from resource stream.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Gets an XSL resource from buffer.
        /// 
        /// Parameters: 
        /// 		- <c>XSL name</c>
        /// 
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetXslResourceStream = Create(
            OPCodeIdentifier.GetXslResourceStream,
            OPCodeTags.None);





        /// <summary>
        /// Completed the creation of a temporary file.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Creates a temporary XML file.
        /// 
        /// Parameters: 
        /// 		- <c>None</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetTempFilePath = Create(
            OPCodeIdentifier.GetTempFilePath,
            OPCodeTags.None);





        /// <summary>
        /// Completed the deletion of temporary files.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Deletes temporary files used during the processing.
        /// 
        /// Parameters: 
        /// 		- <c>None</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode DeleteTempFiles = Create(
            OPCodeIdentifier.DeleteTempFiles,
            OPCodeTags.None);





        /// <summary>
        /// Completed the Transformation of XML.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Generates the XInvoice stream by crafting and chaining XSLTs.
        /// 
        /// Parameters: 
        /// 		- <c>Version</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode Transform = Create(
            OPCodeIdentifier.Transform,
            OPCodeTags.None);





        /// <summary>
        /// Completed the creation of TransformStep from source string.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Creates a <c>TransformStep</c> instance from a XML document
        /// 
        /// Parameters: 
        /// 		- <c>Version</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetTransformStepFromSourceString = Create(
            OPCodeIdentifier.GetTransformStepFromSourceString,
            OPCodeTags.None);





        /// <summary>
        /// Completed the creation of TransformStep from source path.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Creates a <c>TransformStep</c> instance from the provided path
        /// 
        /// Parameters: 
        /// 		- <c>Version</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode GetTransformStepFromSourcePath = Create(
            OPCodeIdentifier.GetTransformStepFromSourcePath,
            OPCodeTags.None);





        /// <summary>
        /// Contains OpCode identifiers.
		/// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Value 1 also names GetXsl in the transformer plug-in module (module 3), so an
            /// identifier of 1 only means something together with the module number.
            /// </summary>
            public const int TryGetXsl = 1;
            /// <summary>
            /// Value 2. DetermineInvoiceVersion in the XInvoice manager module has a similar name
            /// but uses 9 under module 4, so the two codes never coincide.
            /// </summary>
            public const int DetermineXinvoiceVersion = 2;
            /// <summary>
            /// Value 3. The transformer plug-in's ExecuteXslt uses 2 under module 3, so the two
            /// XSLT execution codes differ in both module and identifier.
            /// </summary>
            public const int Execute = 3;
            /// <summary>
            /// Value 4 keeps this clean-up code apart from DeleteTempFiles (11), so the two
            /// temporary-file codes are separate even within module 2.
            /// </summary>
            public const int CleanUpPreviousOutput = 4;
            /// <summary>
            /// Value 5 produces (OPDomain.Dms, 9, 27, 2, 5, None) for ChainTransformSteps.
            /// </summary>
            public const int ChainTransformSteps = 5;
            /// <summary>
            /// Value 6. The file-stream read here, the resource-stream read (9) and TryGetXsl (1)
            /// each get their own code within module 2.
            /// </summary>
            public const int GetXslFileStream = 6;
            /// <summary>
            /// Value 7 keeps ExecuteStep distinct from Execute (3). The two names are close, but
            /// their codes never match within this module.
            /// </summary>
            public const int ExecuteStep = 7;
            /// <summary>
            /// Value 8, the same number AddExternalAttachment uses in the XInvoice manager module;
            /// there the module value 4 separates them.
            /// </summary>
            public const int TryGetAttachments = 8;
            /// <summary>
            /// Value 9, paired with GetXslFileStream at 6 as the second XSL source code of this
            /// module.
            /// </summary>
            public const int GetXslResourceStream = 9;
            /// <summary>
            /// Value 10 is the first two-digit identifier. The value is passed to OPCode as a plain
            /// int, so numbers above 9 need no different handling.
            /// </summary>
            public const int GetTempFilePath = 10;
            /// <summary>
            /// Value 11, separate from CleanUpPreviousOutput at 4, so both clean-up codes remain
            /// distinguishable in module 2.
            /// </summary>
            public const int DeleteTempFiles = 11;
            /// <summary>
            /// Value 12 produces (OPDomain.Dms, 9, 27, 2, 12, None) for Transform.
            /// </summary>
            public const int Transform = 12;
            /// <summary>
            /// Values 13 and 14 give the string-based and path-based TransformStep creations
            /// separate codes.
            /// </summary>
            public const int GetTransformStepFromSourceString = 13;
            /// <summary>
            /// Highest value in this module. Numbers 1 to 14 are used without gaps, so a new
            /// operation would need 15 or above.
            /// </summary>
            public const int GetTransformStepFromSourcePath = 14;

        } // class OPCodeIdentifier
    } // class XmlTransformationManagerModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes
