/*
 * Holds the selection state of a mask configuration editor: the chosen mask part, its list of
 * available configurations, the current configuration and the control settings derived from it.
 * Setting MaskPart swaps in the part's configuration list and resets the controls, and setting
 * CurrentConfiguration rebuilds the controls from that configuration. A ListChanged handler on the
 * configuration list keeps a single default configuration and clears the selection when an item is
 * deleted. PropertyChanged tells the view which part of the state changed.
 */
#region Using

using System.ComponentModel;
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Diagnostics;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  internal sealed class MaskPresentation : IMaskPresentation
  {
    private IConfigurableMaskPart programPart;

    private IAvailableMaskConfiguration currentConfiguration;

    /// <summary>
    /// The initial list has no ListChanged handler; the handler is only attached through the
    /// AvailableMaskConfigurations setter.
    /// </summary>
    private BindingList<IAvailableMaskConfiguration> availableConfigurations = new BindingList<IAvailableMaskConfiguration>
    {
      AllowRemove = false
    };

    public MaskPresentation()
    {
      this.ControlsConfiguration = new BindingList<IMaskControlConfiguration>();
    }

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Properties

    public BindingList<IAvailableMaskConfiguration> AvailableMaskConfigurations
    {
      get
      {
        return this.availableConfigurations;
      }

      set
      {
        this.availableConfigurations = value;
        this.availableConfigurations.AllowEdit = true;
        // Removing before adding keeps the handler attached only once when the same list is
        // assigned again.
        this.availableConfigurations.ListChanged -= this.AvailableMasksListChanged;
        this.availableConfigurations.ListChanged += this.AvailableMasksListChanged;
      }
    }

    public BindingList<IMaskControlConfiguration> ControlsConfiguration { get; set; }

    public IAvailableMaskConfiguration CurrentConfiguration
    {
      get
      {
        return this.currentConfiguration;
      }

      set
      {
        this.currentConfiguration = value;

        // With null, the previous ControlsConfiguration is kept.
        if (this.currentConfiguration != null) {
          this.ControlsConfiguration = new BindingList<IMaskControlConfiguration>(
            this.currentConfiguration.ControlConfiguration.Values.ToList()) { AllowRemove = false, AllowEdit = true };
        }
      }
    }

    public IConfigurableMaskPart MaskPart
    {
      get
      {
        return this.programPart;
      }

      set
      {
        this.programPart = value;
        // A null part keeps the previous configuration list, but the controls are still reset and
        // the event still fires.
        if (this.programPart != null) {
          this.AvailableMaskConfigurations = this.programPart.Configurations;
        }

        this.ControlsConfiguration = new BindingList<IMaskControlConfiguration>
        {
          AllowRemove = false,
          AllowEdit = true
        };

        if (this.PropertyChanged != null) {
          this.PropertyChanged(this, new PropertyChangedEventArgs("ProgramPartSelected"));
        }
      }
    }

    public bool MaskSelected
    {
      get
      {
        return this.programPart != null;
      }
    }

    public bool ConfigurationSelected
    {
      get
      {
        return this.CurrentConfiguration != null;
      }
    }

    public string OwnerType { get; set; }

    public int? Owner { get; set; }

    public bool IsEditable
    {
      get
      {
        return true;
      }
    }

    public string ProgramPartEnum { get; set; }
    #endregion

    #region Methods

    private void AvailableMasksListChanged(object sender, ListChangedEventArgs e)
    {
      if (!this.MaskSelected) {
        return;
      }

      // Ticking a default clears it on every other item; for example, if A is default and B is
      // ticked, A becomes false and B stays the only default.
      if (e.ListChangedType == ListChangedType.ItemChanged
        && this.availableConfigurations[e.NewIndex].DefaultConfiguration) {
          for (int i = 0; i < this.availableConfigurations.Count; i++) {
          if (i == e.NewIndex) {
            continue;
          }

          if (this.availableConfigurations[i].DefaultConfiguration) {
            this.availableConfigurations[i].DefaultConfiguration = false;
          }          
        }
      }
      else if (e.ListChangedType == ListChangedType.ItemChanged
        && !this.availableConfigurations[e.NewIndex].DefaultConfiguration) {
        int newId;
        // Unticking an item with a numeric Id other than -1 sets it back to default when no item
        // is default any more. Items with Id -1 or a non-numeric Id stay unticked even then.
        if (int.TryParse(this.availableConfigurations[e.NewIndex].Id, out newId) && newId != -1) {
          if (!this.availableConfigurations.Any(t => t.DefaultConfiguration)) {
            this.availableConfigurations[e.NewIndex].DefaultConfiguration = true;
          }
        }
      }
      else if (e.ListChangedType == ListChangedType.ItemDeleted) {
        // The current configuration and its controls are dropped on any delete, whichever item was
        // removed.
        this.CurrentConfiguration = null;
        this.ControlsConfiguration = new BindingList<IMaskControlConfiguration> { AllowRemove = false };

        if (this.PropertyChanged != null) {
          this.PropertyChanged(this, new PropertyChangedEventArgs("ControlsConfiguration"));
        }
      }
    }
    #endregion
  }
}
