/*
 * Settable cost unit row for a browse dialog, with number, short name, long name and an optional
 * client number. The DisplayName texts are the headings used in property-based views.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseCompanyCostUnit : IBrowseCompanyCostUnit
    {
       public string Id { get; set; }

       [DisplayName("Kostenstelle-Nummer")]
       public string CompanyCostUnitNumber { get; set; }

       [DisplayName("Kostenstelle Kürzel")]
       public string CompanyCostUnitShortName { get; set; }

       [DisplayName("Kostenstelle Bezeichnung")]
       public string CompanyCostUnitLongName { get; set; }

       [DisplayName("Mandantennummer")]
       public int? ClientNumber { get; set; }

    }
}
