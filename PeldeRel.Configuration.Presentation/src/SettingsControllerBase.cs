/*
 * Reads configuration entries through an injected access controller and keeps each one as a
 * DmsSetting in a dictionary published as a named work-item state. Everything sharing that state
 * sees the same collection. When the state changes elsewhere, the handler replaces the local
 * dictionary and raises PropertyChanged, which attached views subscribe to.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Configuration.Presentation
{
    public sealed class SettingsControllerBase : Controller, INotifyPropertyChanged
    {
        #region States

        private Dictionary<string, IDmsSetting> dmsSettingsCollection;

        [State("PeldeRel.Configuration.SettingsCollection")]
        public Dictionary<string, IDmsSetting> DmsSettingsCollection
        {
            // Never returns null, because an unset or cleared field gets a fresh empty dictionary.
            get { return dmsSettingsCollection ?? (dmsSettingsCollection = new Dictionary<string, IDmsSetting>()); }
            private set
            {
                dmsSettingsCollection = value;
                FirePropertyChanged("DmsSettingsCollection");
            }
        }
       
        [StateChanged("PeldeRel.Configuration.SettingsCollection", ThreadOption.UserInterface)]
        public void DmsSettingsCollectionChanged(object sender, StateChangedEventArgs e)
        {
            // Null state values are ignored. A value of another type becomes null through as, so
            // the next read of the property starts an empty dictionary.
            if (e.NewValue != null)
                DmsSettingsCollection = e.NewValue as Dictionary<string, IDmsSetting>;
        }
        #endregion

        [ServiceDependency]
        public ISaperionAccessController SaperionAccessController { get; set; }

        public string ReadSetting(string section, string key, int iniFile)
        {
            var storedValue = SaperionAccessController.ReadString(section, key, "");
            var setting = new DmsSetting
                {
                    Section = section,
                    Key = key,
                    Value = storedValue,
                    IniFile = iniFile,
                    OriginalValue = storedValue
                };
            // Keys join section and key with a dot, so section "a.b" with key "c" and section "a"
            // with key "b.c" both give "a.b.c". Reading an existing key again replaces the
            // stored entry.
            DmsSettingsCollection[section + "." + key] = setting;
            return storedValue;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion
    }
}
