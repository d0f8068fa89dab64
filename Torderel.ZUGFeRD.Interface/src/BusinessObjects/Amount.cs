using System;
using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the data structure for representing monetary information.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>Value</c> which is the monetary value
    /// and <c>Currency</c> which is the monetary currency.
    /// </summary>
    [Serializable]
    public class Amount
    {
        /// <summary>
        /// Represents the monetary value.
        /// </summary>
        [DisplayName("Value")]
        public decimal Value { get; set; }
        
        /// <summary>
        /// Represents the monetary currency.
        /// </summary>
        [DisplayName("Währung")]
        public string Currency { get; set; }
    }
}
