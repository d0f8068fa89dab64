/*
 * Placeholder employee row with fixed values. It implements IBrowseEmployee and the IBrowseEmpty
 * marker, so it can stand wherever an employee row is expected yet still be told apart by type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseEmployee's so both types show the same headings; keep them
    /// in step.
    /// </summary>
    public class EmptyBrowseEmployee : IBrowseEmpty, IBrowseEmployee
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
        [DisplayName("Arbeitnehmernummer")]
        public string Number
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a name of a databrowse object
        /// </summary>
        [DisplayName("Arbeitnehmername")]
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
            // Strings return empty rather than null, and ClientNumber returns null, not zero,
            // because it is int?.
            get { return null; }
        }
    }
}
