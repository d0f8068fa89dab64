// Stand-in for the vendor's framework: the XML helper under the general extensions' namespace (as the Xml one).
namespace Torderel.Framework.Extensions
{
    using System.IO;

    public static class XmlObjectExtensions
    {
        public static T CreateXmlObject<T>(this TextReader reader)
        {
            return Torderel.Framework.Xml.Extensions.XmlObjectExtensions.CreateXmlObject<T>(reader);
        }
    }
}
