/*
 * Placeholder cost centre row with fixed values. It implements IBrowseCompanyCostCentre and the
 * IBrowseEmpty marker, so it can stand wherever a cost centre row is expected yet be told apart by
 * type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseCompanyCostCentre's so that both types show identical
    /// headings; keep them in step when either changes.
    /// </summary>
    public class EmptyBrowseCompanyCostCentre : IBrowseEmpty, IBrowseCompanyCostCentre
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
        [DisplayName("Kostenträger-Nummer")]
        public string CompanyCostCentreNumber
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a short name of a databrowse object
        /// </summary>
        [DisplayName("Kostenträger Kürzel")]
        public string CompanyCostCentreShortName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a long name of a databrowse object
        /// </summary>
        [DisplayName("Kostenträger Bezeichnung")]
        public string CompanyCostCentreLongName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a client number of a databrowse object
        /// </summary>
        [DisplayName("Mandantennummer")]
        public int? ClientNumber
        {
            // Only the int? ClientNumber returns null; the id, number and both names return empty
            // strings.
            get { return null; }
        }
    }
}
