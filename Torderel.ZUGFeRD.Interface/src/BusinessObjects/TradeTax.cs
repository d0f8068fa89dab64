using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the data structure for representing trade tax related information.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>TaxCode</c> which is the tax code,
    /// <c>ExemptionReason</c> which is the tax exemption reason,
    /// <c>CategoryCode</c> which is the tax category code, <c>ApplicablePercent</c> which is
    /// the percentage used to calculate the <c>CalculatedAmount</c> which is the amount to be paid in taxes.
    /// </summary>
    
    public class TradeTax
    {
        /// <summary>
        /// Tax code.
        /// </summary>
        [DisplayName("Steuerart")]
        public string TaxCode { get; set; }
        
        /// <summary>
        /// Tax exemption reason.
        /// </summary>
        [DisplayName("Grund der Steuerbefreiung")]
        public string ExemptionReason { get; set; }
        
        /// <summary>
        /// Tax category code.
        /// </summary>
        [DisplayName("Steuerkategorie")]
        public string CategoryCode { get; set; }
        
        /// <summary>
        /// Percentage used to calculate the amount connected with tax.
        /// </summary>
        [DisplayName("Steuerprozentsatz")]
        public decimal ApplicablePercent { get; set; }
        
        /// <summary>
        /// Amount connected with tax.
        /// </summary>
        [DisplayName("Steuerbetrag")]
        public decimal CalculatedAmount { get; set; }
    }
}
