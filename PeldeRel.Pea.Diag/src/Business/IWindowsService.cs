/*
 * Describes one Windows service row for a grid. Name is hidden, while the display name, state,
 * start type and machine are shown with German captions.
 */
using System.ComponentModel;

namespace PeldeRel.Pea.Diag.Business
{
    public interface IWindowsService
    {
        [Browsable(false)]
        string Name { get; set; }
        [DisplayName("Anzeigename")]
        string DisplayName { get; set; }
        [DisplayName("Status")]
        string State { get; set; }
        [DisplayName("Starttyp")]
        string StartType { get; set; }
        [DisplayName("Maschine")]
        string MachineName { get; set; }
    }
}
