/*
 * The PEA settings of the classic DMS client, kept by the settings manager (context
 * "PeldeRel.Pea.Client.Dms.SettingsContext.Default", name "PeaSettings"); the setup page changes a clone.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.SettingsModel;

namespace PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects
{
    [Serializable]
    public class PeaSettings : IPeaSettings, ISettings, ICloneable
    {
        public PeaSetupSettings PeaSetupSettings { get; set; } = new PeaSetupSettings();

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDirty { get; set; }

        public void PrepareSaving()
        {
            this.IsDirty = false;
        }

        public object Clone()
        {
            return new PeaSettings
            {
                PeaSetupSettings = this.PeaSetupSettings == null ? null : new PeaSetupSettings
                {
                    IsPeaEnabled = this.PeaSetupSettings.IsPeaEnabled,
                    IsPeaStartingAutomatically = this.PeaSetupSettings.IsPeaStartingAutomatically,
                },
                IsDirty = this.IsDirty,
            };
        }
    }
}
