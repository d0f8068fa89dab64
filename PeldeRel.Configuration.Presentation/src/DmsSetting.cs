/*
 * Holds one configuration entry: its section, key, current value, file number, the value first
 * read and a delete flag. It reports every property change through PropertyChanged so bindings
 * follow edits. ReadSetting in SettingsControllerBase sets Value and OriginalValue to the same
 * read value, so a later difference between them shows an edit.
 */
using System.ComponentModel;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Presentation
{
    public sealed class DmsSetting : IDmsSetting, INotifyPropertyChanged
    {
        #region EIGENSCHAFTEN
        private string key;
        public string Key
        {
            get { return key; }
            set
            {
                key = value;
                // Every setter raises the event even when the new value equals the old one.
                FirePropertyChanged("Key");
            }
        }

        private string section;
        public string Section
        {
            get { return section; }
            set
            {
                section = value;
                FirePropertyChanged("Section");
            }
        }

        private string value;
        public string Value
        {
            get { return value; }
            set
            {
                // The field shares its name with the setter's implicit parameter, so this.value is
                // needed here, while the getter's bare value already means the field.
                this.value = value;
                FirePropertyChanged("Value");
            }
        }

        private int iniFile;
        public int IniFile
        {
            get { return iniFile; }
            set
            {
                iniFile = value;
                FirePropertyChanged("IniFile");
            }
        }

        private string originalValue;
        public string OriginalValue
        {
            get { return originalValue; }
            set
            {
                originalValue = value;
                FirePropertyChanged("OriginalValue");
            }
        }

        private bool deleteEntry;
        public bool DeleteEntry
        {
            get { return deleteEntry; }
            set
            {
                deleteEntry = value;
                FirePropertyChanged("DeleteEntry");
            }
        }
        #endregion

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
