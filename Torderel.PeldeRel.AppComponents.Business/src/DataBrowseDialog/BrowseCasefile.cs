/*
 * Settable case file row for a browse dialog, with an optional client number; DisplayName texts
 * serve as headings in property-based views.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseCasefile : IBrowseCasefile
    {
       public string Id { get; set; }

       [DisplayName("Aktennummer")]
       public string Number { get; set; }

       [DisplayName("Aktenbezeichnung")]
       public string Name { get; set; }

       [DisplayName("Mandantennummer")]
       public int? ClientNumber { get; set; }

       [DisplayName("Auftragsnummer")]
       public string OrderNumber { get; set; }

    }
}
