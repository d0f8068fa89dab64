/*
 * Supplies the German failure texts shown when an invoice's XML does not meet its format.
 * XmlNotValid is an extension method on InvoiceInfo that picks the XRechnung text or the ZUGFeRD
 * text from the invoice's XmlInvoiceType.
 */
namespace Torderel.ZUGFeRD.ServiceBus
{
    /// <summary>
    /// Contains global information.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// InvoiceInfo Xml not valid
        /// </summary>
        /// <param name="invoice">The invoice.</param>
        internal static string XmlNotValid(this Interface.BusinessObjects.InvoiceInfo invoice)
        {
            // Only XInvoice gets the XRechnung text; every other XmlInvoiceType value, including
            // any added later, gets the ZUGFeRD text.
            return invoice.XmlInvoiceType == Interface.BusinessObjects.XmlInvoiceType.XInvoice
                ? InfoTextBlocks.XInvoiceXmlNotValid
                : InfoTextBlocks.ZugferdXmlNotValid;
        }

        /// <summary>
        /// Contains constants for info text blocks.
        /// </summary>
        internal static class InfoTextBlocks
        {
            /// <summary>
            /// An info text for Zugferd that the xml validation is failed.
            /// </summary>
            internal const string ZugferdXmlNotValid = "Die Datenstruktur ist nicht ZUGFeRD-konform.";

            /// <summary>
            /// An info text for XInvoice that the xml validation is failed.
            /// </summary>
            internal const string XInvoiceXmlNotValid = "Die Datenstruktur ist nicht XRechnung-konform.";

            /// <summary>
            /// An info text for XInvoice that the xml validation for a xinvoice is failed.
            /// </summary>
            internal const string XInvoiceXmlNotValidWithoutXsd = " Die Datenstruktur konnte nicht XRechnung-konform geprüft werden, da kein Xsd vorhanden ist.";
        }
    }
}
