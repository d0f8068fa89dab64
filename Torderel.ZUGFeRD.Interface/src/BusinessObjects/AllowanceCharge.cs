using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Bundles information about surcharges and discounts.
    /// </summary>
    public class AllowanceCharge
    {
        /// <summary>
        /// Identifies if the presented information is about a surcharge or discount.
        /// </summary>
        [DisplayName("Schalter für Zu-/Abschlag")]
        public bool Indicator { get; set; }

        /// <summary>
        /// The amount connected with the discount / surcharge, including the currency.
        /// </summary>
        [DisplayName("Betrag des Zu-/Abschlags")]
        public Amount ActualAmount { get; set; }

        /// <summary>
        /// What was the reason for the surcharge / discount.
        /// </summary>
        [DisplayName("Grund des Zu-/Abschlags")]
        public string Reason { get; set; }
    }
}
