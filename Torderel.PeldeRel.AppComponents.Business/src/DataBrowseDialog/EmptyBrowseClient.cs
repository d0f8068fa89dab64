/*
 * Placeholder client row with fixed values. It implements IBrowseClient and the IBrowseEmpty
 * marker, so it can stand wherever a client row is expected yet be told apart by type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseClient's, keeping the headings the same for both types.
    /// </summary>
    public class EmptyBrowseClient : IBrowseClient, IBrowseEmpty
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
        [DisplayName("Mandantennummer")]
        public int? Number
        {
            // Number is the nullable field here, so it returns null while the strings return
            // empty.
            get { return null; }
        }
        /// <summary>
        /// Represents a name of a databrowse object
        /// </summary>
        [DisplayName("Mandantenbezeichnung")]
        public string Name
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a tax number of a databrowse object
        /// </summary>
        [DisplayName("Steuernummer")]
        public string TaxNumber
        {
            get { return string.Empty; }
        }
    }
}
