/*
 * The PEA settings of the new DMS client, kept by the settings manager (context
 * "PeldeRel.Pea.Client.Dms.SettingsContext.Default", key "PeldeRel.Pea.Client.Dms.Settings"): whether PEA starts
 * with the tray.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.SettingsModel;

namespace PeldeRel.Pea.Client.Dms.InternalInterface.BusinessObjects
{
    [Serializable]
    public class PeaSettingsDms : IPeaSettings, ISettings
    {
        public bool AutostartEnabled { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDirty { get; set; }

        public void PrepareSaving()
        {
            this.IsDirty = false;
        }
    }
}
