/*
 * Contract for the global settings screen: two subject-field flags with change notification, and
 * Save to store them.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Interfaces.Workflow
{
  public interface IGlobalSettingsPresentation : INotifyPropertyChanged
  {
    bool UseLegacyBetreff { get; set; }
    bool EnableEditBetreff { get; set; }

    #region Contract
    void Save();
    #endregion
  }
}
