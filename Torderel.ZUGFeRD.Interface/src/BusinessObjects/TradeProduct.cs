using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the data structure for representing product related information.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>Name</c> which is the product name, <c>Description</c>
    /// which is the product detailed description, <c>OriginTradeCountry</c> which is the country of origin,
    /// <c>GlobalId</c> which is the product global id, <c>SellerAssignedId</c> which is the id assigned by the
    /// seller and <c>BuyerAssignedId</c> which is the id assigned by the buyer.
    /// </summary>
    
    public class TradeProduct
    {
        /// <summary>
        /// Product name.
        /// </summary>
        [DisplayName("Name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Product detailed description.
        /// </summary>
        [DisplayName("Beschreibung")]
        public string Description { get; set; }
        
        /// <summary>
        /// Product country of origin.
        /// </summary>
        [DisplayName("Land der Produktherkunft")]
        public string OriginTradeCountry { get; set; }
        
        /// <summary>
        /// Product global id.
        /// </summary>
        [DisplayName("Globaler Identifier des Produkts")]
        public Identifier GlobalId { get; set; }
        
        /// <summary>
        /// Product seller's id.
        /// </summary>
        [DisplayName("Artikelnummer des Verkäufers")]
        public Identifier SellerAssignedId { get; set; }
        
        /// <summary>
        /// Product buyer's id.
        /// </summary>
        [DisplayName("Artikelnummer des Käufers")]
        public Identifier BuyerAssignedId { get; set; }
    }
}
