/*
 * Contract for the mask configuration screen that the controller holds. Mask parts and stored
 * configurations are offered as binding lists, each with a settable selection, so bound controls
 * update when items are added or removed. ControlConfiguration lists the per-control settings.
 * RefreshControlConfiguration asks for that list to be refreshed, and Save stores the current
 * configuration.
 */
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Business;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Interfaces.Workflow
{
  public interface IMaskConfigurationPresentation
  {
    /// <summary>
    /// Gets the available Maskenparts.
    /// </summary>
    BindingList<IConfigurableMaskPart> MaskParts
    {
      get;
    }

    /// <summary>
    /// Gets or sets the selected Maskenpart.
    /// </summary>
    IConfigurableMaskPart SelectedMaskPart
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the available configurations.
    /// </summary>
    BindingList<IAvailableMaskConfiguration> Configurations
    {
      get;
    }

    /// <summary>
    /// Gets or sets the selected configuration.
    /// </summary>
    IAvailableMaskConfiguration SelectedConfiguration
    {
      get;
      set;
    }

    /// <summary>
    /// Strores the control configuration.
    /// </summary>
    BindingList<IMaskControlConfiguration> ControlConfiguration
    {
      get;
    }

    /// <summary>
    /// Triggers the Form config for refresh
    /// </summary>
    void RefreshControlConfiguration();

    /// <summary>
    /// Save the actual Form configuration.
    /// </summary>
    void Save();
  }
}
