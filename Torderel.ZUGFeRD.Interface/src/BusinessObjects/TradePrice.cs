using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Bundles all information related to a price, that will be included into the invoice.
    /// </summary>
    public class TradePrice
    {
        /// <summary>
        /// The products price.
        /// </summary>
        [DisplayName("Preis")]
        public Amount ChargeAmount { get; set; }
        
        /// <summary>
        /// The quantity the product price relates to.
        /// </summary>
        [DisplayName("Basismenge")]
        public Quantity BasisQuantity { get; set; }
        
        /// <summary>
        /// Eventually applied discounts or surcharges to the product price.
        /// </summary>
        [DisplayName("Zu-/Abschläge")]
        public AllowanceCharge AllowanceCharge { get; set; }
    }
}
