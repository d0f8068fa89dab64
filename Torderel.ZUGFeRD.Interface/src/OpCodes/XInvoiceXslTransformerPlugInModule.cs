/*
 * Builds the three trace codes for the XSL transformer plug-in module, module value 3. The type
 * initializer creates each public field once through Create. Create combines the fixed domain,
 * application and component from the base classes with this module's number and a per-operation
 * identifier from the nested OPCodeIdentifier class.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines all messages of interests for the XInvoiceXsl Transformer Plug-In Live Diagnostics.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes
{
    /// <summary>
    /// Defines the <c>XInvoiceXsl Tranformer Plug-In</c> OpCodes.
    /// </summary>
    public sealed class XInvoiceXslTransformerPlugInModule : ZugferdComponent
    {
        /// <summary>
        /// Defines the module which contains all operations within the <c>XInvoiceXsl Tranformer Plug-In</c> component.
        /// </summary>
        private const Module MODULE = Module.XInvoiceXslTransformerPlugIn;

        // Create OPCode
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Worked example: GetXsl yields new OPCode(OPDomain.Dms, 9, 27, 3, 1, None), since
            // Application.Dms is 9, Component.Zugferd is 27 and
            // Module.XInvoiceXslTransformerPlugIn is 3. The enum constants are cast to int because
            // they are passed to the constructor as plain numbers.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }





        /// <summary>
		/// The XSL has been read.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Returns the XSL for transformation.
        /// 
        /// Parameters: 
        /// 		- <c>Zugferd version</c>
		/// 
        /// Return value:
        /// 		- None
		/// </description>
        public static readonly OPCode GetXsl = Create(
            OPCodeIdentifier.GetXsl,
            OPCodeTags.None);





        /// <summary>
		/// Executed XSLT.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Apply the XSL on input stream and write the result to the output stream.
        /// 
        /// Parameters: 
        /// 		- <c>File name</c>
        ///          
        /// Return value:
        /// 		- None
		/// </description>
        public static readonly OPCode ExecuteXslt = Create(
            OPCodeIdentifier.ExecuteXslt,
            OPCodeTags.None);





        /// <summary>
		/// The XInvoice attachments has been retrieved.
		/// </summary>
		/// <description>
		/// Features:
		/// 		- Read the attachments of a XInvoice stream and returns the attachment for the first relation that matches the given criteria.
        /// 
        /// Parameters: 
        /// 		- <c>Zugferd version</c>
		/// 
        /// Return value:
        /// 		- <c>Relation type</c>
		/// </description>
        public static readonly OPCode GetAttachments = Create(
            OPCodeIdentifier.GetAttachments,
            OPCodeTags.None);





        /// <summary>
        /// Contains OpCode identifiers.
		/// </summary>
        private static class OPCodeIdentifier
        {
            /// <summary>
            /// Identifiers only need to differ inside this class; the same 1 also appears in other
            /// modules and is told apart there only by the module argument. Two fields sharing a
            /// number here would pass identical arguments to OPCode.
            /// </summary>
            public const int GetXsl = 1;
            public const int ExecuteXslt = 2;
            public const int GetAttachments = 3;

        } // class OPCodeIdentifier
    } // class XInvoiceXslTransformerPlugInModule
} // namespace Torderel.ZUGFeRD.Interface.OpCodes
