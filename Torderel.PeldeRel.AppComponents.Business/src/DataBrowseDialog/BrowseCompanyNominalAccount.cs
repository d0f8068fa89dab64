/*
 * Settable nominal account row for a browse dialog, with number, name and an optional client
 * number; DisplayName texts serve as headings.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseCompanyNominalAccount : IBrowseCompanyNominalAccount
    {
       public string Id { get; set; }

       [DisplayName("Sachkonto-Nummer")]
       public string CompanyNominalAccountNumber { get; set; }

       [DisplayName("Sachkonto Bezeichnung")]
       public string CompanyNominalAccountName { get; set; }

       [DisplayName("Mandantennummer")]
       public int? ClientNumber { get; set; }

    }
}
