/*
 * Written from its callers: the tray's global settings page (071's controller and view, 002's work
 * item and presentation; 058's DiagPro page shares it). Two subject ('Betreff') switches with change
 * notification, and Save to store them.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public interface IGlobalSettingsPresentation : INotifyPropertyChanged
    {
        bool UseLegacyBetreff { get; set; }

        bool EnableEditBetreff { get; set; }

        void Save();
    }
}
