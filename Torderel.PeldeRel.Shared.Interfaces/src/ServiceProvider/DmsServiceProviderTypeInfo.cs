/*
 * One entry of the service provider's metadata: the service key (interface full name) and argument, where the
 * service comes from (environment NET: assembly name and location; DFL: plug-in name, location and type, whether
 * the security plug-in is needed) and, once found, the implementing type.
 */
using System;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [Serializable]
    [XmlType("service")]
    public class DmsServiceProviderTypeInfo
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("argument")]
        public string Argument { get; set; }

        [XmlAttribute("environment")]
        public string Environment { get; set; }

        [XmlAttribute("assemblyName")]
        public string AssemblyName { get; set; }

        [XmlAttribute("assemblyLocation")]
        public string AssemblyLocation { get; set; }

        [XmlAttribute("plugInName")]
        public string PlugInName { get; set; }

        [XmlAttribute("plugInLocation")]
        public string PlugInLocation { get; set; }

        [XmlAttribute("plugInType")]
        public string PlugInType { get; set; }

        [XmlAttribute("nukoRequired")]
        public bool NukoRequired { get; set; }

        [XmlIgnore]
        public Type ServiceType { get; set; }
    }
}
