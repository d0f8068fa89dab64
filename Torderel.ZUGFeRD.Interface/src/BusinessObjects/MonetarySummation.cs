using Torderel.Framework.ServiceBus;
using System;
using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Bundles all information concerning the monetary summation of an invoice - and all its line items.
    /// </summary>
    [Serializable]
    public class MonetarySummation
    {
        /// <summary>
        /// Monetary total of all individual invoice lines. This excludes document level trade allowances and charges but includes invoice line allowances and charges as well as the price of the product for each line.
        /// </summary>
        [DisplayName("Gesamtbetrag der Positionen")]
        public Amount LineTotalAmount { get; set; }

        /// <summary>
        /// Monetary total of all document level charges in the order/ invoice.
        /// </summary>
        [DisplayName("Gesamtbetrag der Zuschläge")]
        public Amount ChargeTotalAmount { get; set; }

        /// <summary>
        /// Monetary total of all document level allowances in the order/ invoice.
        /// </summary>
        [DisplayName("Gesamtbetrag der Abschläge")]
        public Amount AllowanceTotalAmount { get; set; }

        /// <summary>
        /// Amount of the order/invoice total a tax rate will be calculated on.
        /// </summary>
        [DisplayName("Steuerbasisbetrag")]
        public Amount TaxBasisTotalAmount { get; set; }

        /// <summary>
        /// Total tax amount on the order/ invoice for a particular/ specified currency.
        /// </summary>
        [DisplayName("Steuergesamtbetrag")]
        public Amount TaxTotalAmount { get; set; }

        /// <summary>
        /// Invoice amount payable by the debtor/customer.
        /// </summary>
        [DisplayName("Bruttosumme")]
        public Amount GrandTotalAmount { get; set; }

        /// <summary>
        /// Total amount already prepaid by the debtor/ customer.
        /// </summary>
        [DisplayName("Anzahlungsbetrag")]
        public Amount TotalPrepaidAmount { get; set; }

        /// <summary>
        /// Invoice amount after subtraction of prepaid amount.
        /// </summary>
        [DisplayName("Zahlbetrag")]
        public Amount DuePayableAmount { get; set; }
    }
}
