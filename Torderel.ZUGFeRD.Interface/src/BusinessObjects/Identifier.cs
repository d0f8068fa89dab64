using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the data structure for representing global identifier.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// This is a wrapper class containing <c>Value</c> which is the identifier value
    /// and <c>SchemeId</c> which is the identifier schema ID.
    /// </summary>
    
    public class Identifier
    {
        /// <summary>
        /// Represents the identifier value.
        /// </summary>
        [DisplayName("Wert")]
        public string Value { get; set; }
        
        /// <summary>
        /// Represents the identifier schema ID.
        /// </summary>
        [DisplayName("Schema-ID")]
        public string SchemeId { get; set; }
    }
}
