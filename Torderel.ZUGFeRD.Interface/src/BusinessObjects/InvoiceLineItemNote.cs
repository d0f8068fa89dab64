using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Contains free-text information concerning a line item.
    /// </summary>
    public class InvoiceLineItemNote
    {
        /// <summary>
        /// The note identification optionally attached by the exchanging parties at the application level.
        /// </summary>
        [DisplayName("Id")]
        public string NoteId { get; set; }

        /// <summary>
        /// The free-text note.
        /// </summary>
        [DisplayName("Text")]
        public string Text { get; set; }
    }
}
