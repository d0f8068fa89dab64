/*
 * Reader of the suite's pre-generated XML serializers (see XmlSerializerContract): one public method per readable
 * type, reading the document with a serializer built from the type's own XML attributes.
 */
using System.Xml.Serialization;
using Torderel.PeldeRel.Shared.Base.Data.Services;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    public partial class GeneratedXmlReader : XmlSerializationReader
    {
        public object Read_DmsDataMappingMetadata()
        {
            return new XmlSerializer(typeof(DmsDataMappingMetadata), new XmlAttributeOverrides()).Deserialize(Reader);
        }

        protected override void InitCallbacks()
        {
        }

        protected override void InitIDs()
        {
        }
    }
}
