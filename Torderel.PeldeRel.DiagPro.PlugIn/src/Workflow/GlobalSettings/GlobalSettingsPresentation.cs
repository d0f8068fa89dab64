/*
 * Exposes two enterprise-wide subject-line switches for binding and writes them back. Settings are
 * read once, on first access, from the enterprise settings context and then cached. Both
 * properties change that cached object in place and raise PropertyChanged only when the value
 * really changes. Save writes the whole object back under the same key.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using System.ComponentModel;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings;

public sealed class GlobalSettingsPresentation : IGlobalSettingsPresentation, INotifyPropertyChanged
{
    private readonly ISettingsManager settingsManager;
    private global::PeldeRel.Dokumentekorb.Common.GlobalSettings settings;

    internal global::PeldeRel.Dokumentekorb.Common.GlobalSettings Settings
    {
        get
        {
            // Lazy read: later calls reuse the same object, so edits made through the properties
            // stay in it until Save. NotPresentBehavior.Standard decides what is returned when
            // nothing is stored.
            return settings ?? (settings = settingsManager.ReadSettings<global::PeldeRel.Dokumentekorb.Common.GlobalSettings>("PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", false, NotPresentBehavior.Standard));
        }
    }

    public GlobalSettingsPresentation([ServiceDependency] ISettingsManager settingsManager)
    {
        this.settingsManager = settingsManager;
    }

    public bool UseLegacyBetreff
    {
        get
        {
            return this.Settings.UseLegacyBetreff;
        }
        set
        {
            if (this.Settings.UseLegacyBetreff == value)
            {
                return;
            }
            this.Settings.UseLegacyBetreff = value;
            this.FirePropertyChanged("UseLegacyBetreff");
        }
    }

    public bool EnableEditBetreff
    {
        get
        {
            return this.Settings.EnableEditBetreff;
        }
        set
        {
            if (this.Settings.EnableEditBetreff == value)
            {
                return;
            }
            this.Settings.EnableEditBetreff = value;
            this.FirePropertyChanged("EnableEditBetreff");
        }
    }

    public void Save()
    {
        if (this.Settings != null)
        {
            // Set before writing, so the object handed to WriteSettings is always flagged as
            // changed, even if no property was edited.
            this.Settings.IsDirty = true;
            this.settingsManager.WriteSettings("PeldeRel.Dokumentekorb.SettingsContext.Enterprise", Settings, "PeldeRel.Settings.GlobalSettings");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void FirePropertyChanged(string property)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
