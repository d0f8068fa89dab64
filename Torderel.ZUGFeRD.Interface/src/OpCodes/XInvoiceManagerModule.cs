/*
 * Builds the nine trace codes for the XInvoice manager module, module value 4. The type
 * initializer makes each field as a single static instance through Create. Domain, application,
 * component and module stay fixed, so all nine codes share the prefix Dms, 9, 27, 4, and only the
 * identifier from OPCodeIdentifier varies. Create reads nothing but constants, so the fields hold
 * no other state and need no call order.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines all messages of interests for the XInvoice Manager Plug-In Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes
{
    /// <summary>
    /// Defines the <c>XInvoice Manager Plug-In</c> OpCodes.
    /// </summary>
    public sealed class XInvoiceManagerModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>XInvoice Manager Plug-In</c> component.
        /// </summary>
        private const Module MODULE = Module.XInvoiceManager;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Example: DetermineInvoiceVersion passes (OPDomain.Dms, 9, 27, 4, 9, None) to the
            // OPCode constructor. The tags argument is None for every field in this class, the
            // same as the parameter default, so the explicit argument in each field gives the same
            // result as leaving it out.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }





		/// <summary>
		/// Gets the path to file relative to executing assembly.
		/// </summary>
		/// <description>
        /// Features:
		/// 		- Returns the directory for the file relative to excuting assembly.
		/// 
		/// Parameters: 
		/// 		- <c>First relative path</c>
		/// 		- <c>Second relative path1</c>
		/// 
		/// Return value:
		/// 		- None
		/// </description>
		public static readonly OPCode GetFilePathRelativeToExecutingAssembly = Create(
            OPCodeIdentifier.GetFilePathRelativeToExecutingAssembly,
            OPCodeTags.None);





		/// <summary>
		/// Gets the path to file relative to XInvoiceXslTransformerPlugIn component.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Returns the directory for the file relative to XInvoiceXslTransformerPlugIn component.
		/// 
		/// Parameters: 
		/// 		- <c>Relative path</c>
		/// 
		/// Return value:
		/// 		- None
		/// </description>
		public static readonly OPCode GetFilePathRelativeToXInvoiceComponent = Create(
            OPCodeIdentifier.GetFilePathRelativeToXInvoiceComponent,
            OPCodeTags.None);





		/// <summary>
		/// Completed the reading of XInvoice info.
		/// </summary>
		/// <description>
		/// Features:
        /// 		- Extracts the data from XInvoice
        /// 
        /// Parameters: 
        /// 		- <c>File name</c>
		/// 
		/// Return value:
		/// 		- None
		/// </description>
		public static readonly OPCode GetXmlInvoiceInfo = Create(
            OPCodeIdentifier.GetXmlInvoiceInfo,
            OPCodeTags.None);





		/// <summary>
		/// Completed the construction of namespace manager.
		/// </summary>
		/// <description>
		/// Features:
        /// 		- Load the associated XInvoice namespaces into a namespace manager.
        /// 
        /// Parameters: 
        /// 		- <c>File name</c>
		/// 
		/// Return value:
		/// 		- None
		/// </description>
		public static readonly OPCode GetXmlNamespaceManager = Create(
            OPCodeIdentifier.GetXmlNamespaceManager,
            OPCodeTags.None);





        /// <summary>
        /// Completed the creation of invoice info from XInvoice scenario.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Creates <c>InvoiceInfo</c> from the scenario retrieved from a XML invoice.
        /// 
        /// Parameters: 
        /// 		- <c>Version</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode CreateInvoiceInfoFromScenario = Create(
            OPCodeIdentifier.CreateInvoiceInfoFromScenario,
            OPCodeTags.None);





        /// <summary>
        /// Completed the retrieval of attachment nodes from XML document.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns nodes for attachments in a XML document.
        /// 
        /// Parameters: 
        /// 		- <c>Relation type</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode GetAttachmentsNodes = Create(
            OPCodeIdentifier.GetAttachmentsNodes,
            OPCodeTags.None);





        /// <summary>
        /// Completed the retrieval of attachments from a XML invoice.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns attachments for attachment nodes.
        /// 
        /// Parameters: 
        /// 		- <c>Number of Attachment nodes</c>
        /// 
        /// Return value:
        /// 		- None
        /// </description>
        public static readonly OPCode GetAttachmentsFromInvoice = Create(
            OPCodeIdentifier.GetAttachmentsFromInvoice,
            OPCodeTags.None);





        /// <summary>
        /// Completed the addition of an external attachment to the XML document.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns newly added attachment node.
        /// 
        /// Parameters: 
        /// 		- <c>Relation type</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode AddExternalAttachment = Create(
            OPCodeIdentifier.AddExternalAttachment,
            OPCodeTags.None);





        /// <summary>
        /// Completed the Analysis of the XML invoice and determine version.
        /// </summary>
        /// <description>
        /// Features:
        /// 		- Returns version attribute value from a XML document.
        /// 
        /// Parameters: 
        /// 		- <c>None</c>
        /// 
        /// Return value:
        /// 		- <c>Error Information</c>
        /// </description>
        public static readonly OPCode DetermineInvoiceVersion = Create(
            OPCodeIdentifier.DetermineInvoiceVersion,
            OPCodeTags.None);





        /// <summary>
        /// Contains OpCode identifiers.
		/// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Numbers run from 1 to 9 without gaps, in field order; a value is only required to
            /// differ from the other identifiers in this class, so a further operation can take 10.
            /// </summary>
            public const int GetFilePathRelativeToExecutingAssembly = 1;
            /// <summary>
            /// Value 2, distinct from 1 above. The two path look-up codes share module 4 and differ
            /// only in this argument.
            /// </summary>
            public const int GetFilePathRelativeToXInvoiceComponent = 2;
            /// <summary>
            /// Value 3 is also used by GetAttachments in the transformer plug-in module, Execute in
            /// the transformation manager, InputInfoInvalid in the evaluation step and
            /// SchemaForZugferdValid in the schema step. The module number alone separates them.
            /// </summary>
            public const int GetXmlInvoiceInfo = 3;
            /// <summary>
            /// Value 4 produces (Dms, 9, 27, 4, 4, None). Here module and identifier happen to be
            /// equal; nothing in the code ties the two together.
            /// </summary>
            public const int GetXmlNamespaceManager = 4;
            /// <summary>
            /// Value 5, the same number as ChainTransformSteps in the transformation manager module
            /// (module 2) and GetInvoiceInfoForXInvoice in the evaluation step module (module 5).
            /// </summary>
            public const int CreateInvoiceInfoFromScenario = 5;
            /// <summary>
            /// Values 6, 7 and 8 are the three attachment-related codes of this module. They are
            /// contiguous but otherwise independent numbers.
            /// </summary>
            public const int GetAttachmentsNodes = 6;
            /// <summary>
            /// Value 7 produces (Dms, 9, 27, 4, 7, None). The transformer plug-in's GetAttachments
            /// uses 3 under module 3, so the two attachment reads never share a code.
            /// </summary>
            public const int GetAttachmentsFromInvoice = 7;
            /// <summary>
            /// Value 8 is also used by TryGetAttachments in the transformation manager module,
            /// where module 2 keeps the codes apart.
            /// </summary>
            public const int AddExternalAttachment = 8;
            /// <summary>
            /// Highest value in this module. DetermineXinvoiceVersion in the transformation manager
            /// has a similar name but uses 2 under module 2, so the two codes differ.
            /// </summary>
            public const int DetermineInvoiceVersion = 9;

        } // class OPCodeIdentifier
    } // class XInvoiceManagerModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes
