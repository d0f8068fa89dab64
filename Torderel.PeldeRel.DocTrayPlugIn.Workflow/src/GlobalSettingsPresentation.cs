/*
 * Exposes two subject ('Betreff') switches from the enterprise-wide global settings as bindable
 * properties and writes them back on request. The settings object is read lazily on first access
 * and kept for the life of the instance, so both properties and Save act on the same in-memory
 * copy. Setters raise PropertyChanged only when the value really changes. Nothing reaches the
 * store until Save is called.
 */
using System.ComponentModel;
using PeldeRel.Dokumentekorb.Common;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface;
using PeldeRel.Interface.Navigation;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    /// <summary>
    /// Defines the global-settings presentation.
    /// </summary>
    public sealed class GlobalSettingsPresentation : IGlobalSettingsPresentation, INotifyPropertyChanged
    {
        private readonly ISettingsManager settingsManager;

        #region Injection Constructor

        /// <summary>
        /// Injection Constructor
        /// </summary>
        /// <param name="settingsManager">The settings manager.</param>
        public GlobalSettingsPresentation([ServiceDependency] ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        #endregion

        #region private member

        private GlobalSettings settings;

        #endregion

        #region internal properties

        internal GlobalSettings Settings
        {
            get
            {
                // When nothing is stored yet, the read returns a new settings object instead of
                // null, so the properties work before anything has been saved. The context and key
                // must stay identical to those used in Save, or the written settings would not be
                // found on the next read.
                return this.settings
                  ?? (this.settings = this.settingsManager.ReadSettings<GlobalSettings>("PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", false, NotPresentBehavior.ReturnNewSettings));
            }
        }

        #endregion

        #region IGlobalSettingsPresentation Members

        /// <summary>
        /// Current use legacy Betreff rule.
        /// </summary>
        /// <value><c>true</c> if the legacy 'Betreff' rule is used; otherwise, <c>false</c>.</value>
        public bool UseLegacyBetreff
        {
            get
            {
                return Settings.UseLegacyBetreff;
            }
            set
            {
                // Assigning the current value returns early, so no PropertyChanged event is raised
                // for it.
                if (Settings.UseLegacyBetreff == value)
                    return;

                Settings.UseLegacyBetreff = value;
              FirePropertyChanged("UseLegacyBetreff");

            }
        }

        /// <summary>
        /// Current allow editing of 'Betreff'.
        /// </summary>
        /// <value><c>true</c> if editing of 'Betreff' is allowed; otherwise, <c>false</c>.</value>
        public bool EnableEditBetreff
        {
            get
            {
                return Settings.EnableEditBetreff;
            }
            set
            {
                if (Settings.EnableEditBetreff == value)
                    return;

                Settings.EnableEditBetreff = value;
                FirePropertyChanged("EnableEditBetreff");
            }
        }

        /// <summary>
        /// Save's current content.
        /// </summary>
        public void Save()
        {
            // Reading Settings here loads it if no property was touched yet, so Save then writes
            // the stored or new default settings unchanged.
            if (Settings != null)
            {
                // The setters never mark the settings dirty, so the flag is set here before every
                // write.
                Settings.IsDirty = true;
                this.settingsManager.WriteSettings("PeldeRel.Dokumentekorb.SettingsContext.Enterprise", Settings, "PeldeRel.Settings.GlobalSettings");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Notifies the about some changed control content.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the about some changed control content.
        /// </summary>
        private void FirePropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion

        #endregion
    }
}
