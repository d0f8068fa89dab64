/*
 * Global settings with the UseLegacyBetreff and EnableEditBetreff switches, each written as an XML
 * element; IsDirty is excluded from serialization, and PrepareSaving does no work before saving.
 */
using System;
using Torderel.Framework.SettingsModel;
using System.Xml.Serialization;

namespace PeldeRel.Dokumentekorb.Common
{
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class GlobalSettings : ISettings
    {
        [XmlElement]
        public bool UseLegacyBetreff { get; set; }

        [XmlElement]
        public bool EnableEditBetreff { get; set; }

        #region ISettings Implementation

        [XmlIgnore]
        public bool IsDirty { get; set; }

        public void PrepareSaving()
        {
            //Nothing to do here
        }

        #endregion
    }
}
