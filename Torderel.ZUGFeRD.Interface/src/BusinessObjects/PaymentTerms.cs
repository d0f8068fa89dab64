using System;
using System.ComponentModel;


namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>PaymentDate</c> which is the invoice due date
    /// and <c>PaymentNote</c> which is the payment note.
    /// </summary>
    public class PaymentTerms
    {
        /// <summary>
        /// Represents the payment date.
        /// </summary>
        [DisplayName("Datum Zahlungsziel")]
        public DateTime PaymentDate { get; set; }
        
        /// <summary>
        /// The payment purpose text to identify the payment related to the invoice.
        /// </summary>
        [DisplayName("Bemerkung Zahlungsziel")]
        public string PaymentNote { get; set; }
    }
}
