/*
 * User layout settings for the document tray: the two splitter distances are written as XML
 * attributes, IsDirty is left out of serialization, and PrepareSaving does nothing.
 */
using System;
using Torderel.Framework.SettingsModel;
using System.Xml.Serialization;

namespace PeldeRel.Dokumentekorb.Common
{
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class DokumentenkorbSettings : ISettings
    {
        [XmlIgnore]
        public bool IsDirty { get; set; }

        [XmlAttribute]
        public int SplitContainerOuterDistance { get; set; }

        [XmlAttribute]
        public int SplitContainerInnerDistance { get; set; }

        public void PrepareSaving()
        {
            // Nothing to do here
        }
    }
}
