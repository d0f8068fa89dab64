/*
 * Placeholder cost unit row with fixed values. It implements IBrowseCompanyCostUnit and the
 * IBrowseEmpty marker, so it can stand wherever a cost unit row is expected yet be told apart by
 * type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseCompanyCostUnit's so that both types show identical
    /// headings; keep them in step when either changes.
    /// </summary>
    public class EmptyBrowseCompanyCostUnit : IBrowseEmpty, IBrowseCompanyCostUnit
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
        [DisplayName("Kostenstelle-Nummer")]
        public string CompanyCostUnitNumber
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a short name of a databrowse object
        /// </summary>
        [DisplayName("Kostenstelle Kürzel")]
        public string CompanyCostUnitShortName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a long name of a databrowse object
        /// </summary>
        [DisplayName("Kostenstelle Bezeichnung")]
        public string CompanyCostUnitLongName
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
