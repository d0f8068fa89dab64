/*
 * The service provider's metadata: which service key and argument is served from which assembly or DFL plug-in.
 * Read once: first the entries of the file DmsServiceProviderMetadata.xml beside the program, where one is present
 * (<serviceMetadata><service key=".." argument=".." environment="NET|DFL" assemblyName=".." assemblyLocation=".."
 * plugInName=".." plugInLocation=".." plugInType=".." nukoRequired="false" /></serviceMetadata>), then one NET entry
 * per [DmsService] registration of the assembly that holds the suite's parts. The first entry for a key and
 * argument stands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [XmlRoot("serviceMetadata")]
    public class DmsServiceProviderMetadata
    {
        public DmsServiceProviderMetadata()
        {
            TypeInfos = new List<DmsServiceProviderTypeInfo>();
        }

        [XmlElement("service")]
        public List<DmsServiceProviderTypeInfo> TypeInfos { get; set; }

        public static DmsServiceProviderMetadata DeserializeServiceMetadata()
        {
            var result = new DmsServiceProviderMetadata();
            var serializer = new XmlSerializer(typeof(DmsServiceProviderMetadata));

            string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DmsServiceProviderMetadata.xml");
            if (File.Exists(file))
            {
                using (var stream = File.OpenRead(file))
                {
                    result.TypeInfos.AddRange(((DmsServiceProviderMetadata)serializer.Deserialize(stream)).TypeInfos);
                }
            }

            var suiteAssembly = typeof(DmsServiceProviderMetadata).Assembly;
            foreach (Type type in suiteAssembly.GetExportedTypes())
            {
                foreach (DmsServiceAttribute attribute in type.GetCustomAttributes(typeof(DmsServiceAttribute), false))
                {
                    result.TypeInfos.Add(new DmsServiceProviderTypeInfo
                    {
                        Key = attribute.Key,
                        Argument = attribute.Argument,
                        AssemblyName = suiteAssembly.FullName
                    });
                }
            }

            result.TypeInfos = result.TypeInfos
                .GroupBy(typeInfo => typeInfo.Key + "\u0001" + typeInfo.Argument)
                .Select(group => group.First())
                .ToList();
            return result;
        }
    }
}
