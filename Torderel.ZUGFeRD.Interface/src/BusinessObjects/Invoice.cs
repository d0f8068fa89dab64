using Torderel.Framework.ServiceBus.Crosscut;
using System;
using System.Collections.Generic;
using System.ComponentModel;


/*!
 * \file
 *
 *
 * \brief   contains the data structure for the value aggregation of invoice elements.
*/

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Contains all data needed for an invoice object and the aggregation of these values.
    /// </summary>
    [Serializable, DisplayName("Rechnung")]
    public class Invoice : Result
    {
        /// <summary>
        /// Contains the profile of this invoice,
        /// e.g. "Minimum", "Extended"
        /// </summary>
        [DisplayName("Profil")]
        public Profile Profile { get; set; }

        /// <summary>
        /// Contains the invoice number.
        /// </summary>
        [DisplayName("Rechnungsnummer")]
        public string Number { get; set; }

        /// <summary>
        /// Contains the invoice number formatted.
        /// </summary>
        [DisplayName("Rechnungsnummer (formatiert auf die letzten 12 Stellen")]
        public string NumberFormatted { get; set; }

        /// <summary>
        /// Contains the invoice amount.
        /// </summary>
        [DisplayName("Rechnungsbetrag")]
        public Amount Amount { get; set; }

        /// <summary>
        /// Contains the invoice amount formatted.
        /// </summary>
        [DisplayName("Rechnungsbetrag (formatiert)")]
        public Amount AmountFormatted { get; set; }


        /// <summary>
        /// Contains the monetary totals of the invoice.
        /// </summary>
        [DisplayName("Belegsummensummen")]
        public MonetarySummation MonetarySummation { get; set; }

        /// <summary>
        /// Contains the invoice date.
        /// </summary>
        [DisplayName("Rechnungsdatum")]
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Contains the invoice date formatted.
        /// </summary>
        [DisplayName("Rechnungsdatum (formatiert)")]
        public DateTime InvoiceDateFormatted { get; set; }

        /// <summary>
        /// Contains the payment terms of the invoice.
        /// </summary>
        [DisplayName("Zahlungsziel")]
        public PaymentTerms PaymentTerms { get; set; }
        
        /// <summary>
        /// Contains the occurence date.
        /// </summary>
        [DisplayName("Leistungsdatum")]
        public DateTime OccurenceDate { get; set; }

        /// <summary>
        /// Contains the currency used in the invoice.
        /// </summary>
        [DisplayName("Währung")]
        public string Currency { get; set; }

        /// <summary>
        /// Contains the buyer of the invoice - usually the recipient.
        /// </summary>
        [DisplayName("Käufer")]
        public TradeParty Buyer { get; set; }

        /// <summary>
        /// Contains the seller of the invoice - usually the creator.
        /// </summary>
        [DisplayName("Verkäufer")]
        public TradeParty Seller { get; set; }

        /// <summary>
        /// Contains the document type of this invoice.
        /// </summary>
        [DisplayName("Dokumenttyp")]
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Contains details regarding the applicable tax related to this invoice explanation.
        /// </summary>
        [DisplayName("Steuerangaben")]
        public TradeTax TradeTax { get; set; }

        /// <summary>
        /// Contains all the nessessary information about the invoice items.
        /// </summary>
        [DisplayName("Rechnungspositionen")]
        public IList<InvoiceLineItem> Lines{ get; set; }

        /// <summary>
        /// Populated with the information if this Invoice is a test invoice.
        /// </summary>
        [DisplayName("Testrechnung")]
        public bool IsTestInvoice { get; set; }
    }
}
