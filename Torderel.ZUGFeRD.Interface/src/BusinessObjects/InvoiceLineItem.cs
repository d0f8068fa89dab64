using System.ComponentModel;


/*!
 * \file
 *
 *
 * \brief   contains the data structure for the value aggregation of invoice line elements.
*/

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Contains all data of an invoice line item.
    /// </summary>
    public class InvoiceLineItem
    {
        /// <summary>
        /// Contains the line number sequence.
        /// </summary>
        [DisplayName("Zeilennummer")]
        public int Position { get; set; }

        /// <summary>
        /// Contains free block structured information, exchanged as required by law.
        /// </summary>
        [DisplayName("Freitext")]
        public InvoiceLineItemNote Note { get; set; }

        /// <summary>
        /// Contains the product number.
        /// </summary>
        [DisplayName("Artikelnummer")]
        public string ProductId { get; set; }

        /// <summary>
        /// Contains the product description.
        /// </summary>
        [DisplayName("Artikelbeschreibung")]
        public string ProductDescription { get; set; }

        /// <summary>
        /// Contains the gross calculated price of the invoiced item usually in combination of an amount and a unit code applied.
        /// </summary>
        [DisplayName("Preis Bruttokalkulation")]
        public TradePrice GrossPrice { get; set; }

        /// <summary>
        /// Contains the net calculated price of the invoiced item usually in combination of an amount and a unit code applied.
        /// </summary>
        [DisplayName("Preis Nettokalkulation")]
        public TradePrice NetPrice { get; set; }

        /// <summary>
        /// Contains details regarding the applicable tax related to this invoice explanation.
        /// </summary>
        [DisplayName("Steuern")]
        public TradeTax TradeTax { get; set; }

        /// <summary>
        /// Contains the total quantity of billed items for this invoice explanation.
        /// </summary>
        [DisplayName("Menge")]
        public Quantity BilledQuantity { get; set; }

        /// <summary>
        /// Contains the price per unit (gross or net price per unit) of invoiced items.
        /// </summary>
        [DisplayName("Stückpreis")]
        public decimal PricePerUnit { get; set; }

        /// <summary>
        /// Contains the monetary totals for the line items in the invoice.
        /// </summary>
        [DisplayName("Positionssummen")]
        public MonetarySummation MonetarySummation { get; set; }

        /// <summary>
        /// Contains information about the product or service.
        /// </summary>
        [DisplayName("Produktinformationen")]
        public TradeProduct TradeProduct { get; set; }
    }
}
