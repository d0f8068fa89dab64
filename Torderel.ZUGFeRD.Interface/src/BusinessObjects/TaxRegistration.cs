using System;
using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the data structure for representing tax related information.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>Type</c> which is the tax type
    /// and <c>Value</c> which is the tax value.
    /// </summary>
    [Serializable]
    public class TaxRegistration
    {
        /// <summary>
        /// Represents the tax type.
        /// </summary>
        [DisplayName("Typ")]
        public string Type { get; set; }
        
        /// <summary>
        /// Represents the tax value.
        /// </summary>
        [DisplayName("Wert")]
        public string Value { get; set; }
    }
}
