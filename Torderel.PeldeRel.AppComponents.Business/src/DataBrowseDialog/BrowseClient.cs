/*
 * Settable client row for a browse dialog, where the number itself is int? and may be null;
 * DisplayName texts serve as headings.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseClient : IBrowseClient
    {
        public string Id { get; set; }

        [DisplayName("Mandantennummer")]
        public int? Number { get; set; }

        [DisplayName("Mandantenbezeichnung")]
        public string Name { get; set; }

        [DisplayName("Steuernummer")]
        public string TaxNumber { get; set; }

    }
}
