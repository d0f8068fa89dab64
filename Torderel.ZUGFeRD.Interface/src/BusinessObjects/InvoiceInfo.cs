using System;
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus.Crosscut;
/*!
 * \file
 * \brief   Defines data container required for retrieve all XInvoice information necessary for processing.
 */

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Bundles <c>XML</c>, <c>XInvoice</c> version, <c>Invoice</c> type and status information 
    /// about processed <c>Document</c> <c>Invoice</c>.
    /// </summary>
    [Serializable]
    public class InvoiceInfo : Result
    {
        /// <summary>
        /// <c>XInvoice</c> Content
        /// </summary>
        [DataMember]
        public string Xml { get; set; }
        /// <summary>
        /// The version of the processed invoice
        /// </summary>
        [DataMember]
        public string Version { get; set; }
        /// <summary>
        /// Text describing the current information
        /// </summary>
        [DataMember]
        public string InfoText { get; set; }
        /// <summary>
        /// The type of the xml invoice
        /// </summary>
        [DataMember]
        public XmlInvoiceType XmlInvoiceType { get; set; }
        /// <summary>
        /// The profile of the Invoice
        /// </summary>
        [DataMember]
        public String Profile { get; set; }
        /// <summary>
        /// The Schema path attribute of the XML document
        /// </summary>
        [DataMember]
        public string XsdPath { get; set; }
        /// <summary>
        /// All attachments as a Key/Value Object
        /// </summary>
        [NonSerialized]
        public object XmlAttachments;
    }
}
