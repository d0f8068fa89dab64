// Stand-in for the vendor's framework: XML helpers (an object deserialized from a reader with XmlSerializer).
namespace Torderel.Framework.Xml.Extensions
{
    using System.IO;
    using System.Xml.Serialization;

    public static class XmlObjectExtensions
    {
        public static T CreateXmlObject<T>(this TextReader reader)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
