/*
 * Placeholder case file row with fixed values. It implements IBrowseCasefile and the IBrowseEmpty
 * marker, so it can stand wherever a case file row is expected yet be told apart by type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseCasefile's so both types present the same headings; keep
    /// the two in step when a property changes.
    /// </summary>
    public class EmptyBrowseCasefile : IBrowseEmpty, IBrowseCasefile
    {
        /// <summary>
        /// Represents an id of a databrowse object
        /// </summary>
        public string Id
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a number of a databrowse object
        /// </summary>
        [DisplayName("Aktennummer")]
        public string Number
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a name of a databrowse object
        /// </summary>
        [DisplayName("Aktenbezeichnung")]
        public string Name
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a client number of a databrowse object
        /// </summary>
        [DisplayName("Mandantennummer")]
        public int? ClientNumber
        {
            // Only the int? ClientNumber returns null; every string, OrderNumber included, returns
            // empty.
            get { return null; }
        }
        /// <summary>
        /// Represents an order number of a databrowse object
        /// </summary>
        [DisplayName("Auftragsnummer")]
        public string OrderNumber
        {
            get { return string.Empty; }
        }
    }
}
