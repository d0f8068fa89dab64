/*
 * Settable cost centre row for a browse dialog, with number, short name, long name and an optional
 * client number. The DisplayName texts are the headings used in property-based views.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseCompanyCostCentre : IBrowseCompanyCostCentre
    {
        public string Id { get; set; }

        [DisplayName("Kostenträger-Nummer")]
        public string CompanyCostCentreNumber { get; set; }

        [DisplayName("Kostenträger Kürzel")]
        public string CompanyCostCentreShortName { get; set; }

        [DisplayName("Kostenträger Bezeichnung")]
        public string CompanyCostCentreLongName { get; set; }

        [DisplayName("Mandantennummer")]
        public int? ClientNumber { get; set; }

    }
}
