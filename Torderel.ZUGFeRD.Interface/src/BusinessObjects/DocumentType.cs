using System.ComponentModel;

/*!
 * \file
 * \brief   Contains the datastructure of the document type.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Contains the information about the document type.
    /// </summary>
    public class DocumentType
    {
        /// <summary>
        /// The id for the type of document.
        /// </summary>
        [DisplayName("Typ")]
        public int TypeId { get; set; }

        /// <summary>
        /// The name of the type of document.
        /// </summary>
        [DisplayName("Bezeichnung")]
        public string Name { get; set; }
    }
} 
