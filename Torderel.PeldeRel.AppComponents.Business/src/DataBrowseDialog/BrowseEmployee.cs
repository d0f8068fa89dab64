using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    public class BrowseEmployee : IBrowseEmployee
    {
        public string Id { get; set; }

        [DisplayName("Arbeitnehmernummer")]
        public string Number { get; set; }

        [DisplayName("Arbeitnehmername")]
        public string Name { get; set; }

        [DisplayName("Mandantennummer")]
        public int? ClientNumber { get; set; }

    }
}
