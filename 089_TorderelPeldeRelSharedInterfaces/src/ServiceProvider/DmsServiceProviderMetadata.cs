/*
 * The service provider's metadata: which service key and argument is served from which assembly or DFL plug-in.
 * Read once from the XML resource DmsServiceProviderMetadata.xml embedded beside this class, and from the file of
 * that name beside the program where one is present (its entries come first).
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [XmlRoot("serviceMetadata")]
    public class DmsServiceProviderMetadata
    {
        public const string ResourceName = "Torderel.PeldeRel.Shared.Interfaces.DmsServiceProviderMetadata.xml";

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

            using (var stream = typeof(DmsServiceProviderMetadata).Assembly.GetManifestResourceStream(ResourceName))
            {
                if (stream != null)
                {
                    result.TypeInfos.AddRange(((DmsServiceProviderMetadata)serializer.Deserialize(stream)).TypeInfos);
                }
            }

            return result;
        }
    }
}
