/*
 * Placeholder nominal account row with fixed values. It implements IBrowseCompanyNominalAccount
 * and the IBrowseEmpty marker, so it can stand wherever such a row is expected yet be told apart
 * by type.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    /// The DisplayName texts match BrowseCompanyNominalAccount's so both types share headings.
    /// </summary>
    public class EmptyBrowseNominalAccount : IBrowseEmpty, IBrowseCompanyNominalAccount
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
        [DisplayName("Sachkonto-Nummer")]
        public string CompanyNominalAccountNumber
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a name of a databrowse object
        /// </summary>
        [DisplayName("Sachkonto Bezeichnung")]
        public string CompanyNominalAccountName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Represents a client number of a databrowse object
        /// </summary>
        [DisplayName("Mandantennummer")]
        public int? ClientNumber
        {
            // ClientNumber, being int?, returns null; the strings return empty.
            get { return null; }
        }
    }
}
