/*
 * Serializes any reference object to an XML file, creating the file or completely replacing an
 * existing one.
 */
using System.Xml.Serialization;
using System.IO;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public static class XmlHandler
    {       
        public static void WriteResultInXml<T>(T objectToSerialize, string exportPath) where T : class
        {
            using (var fileStream = new FileStream(exportPath, FileMode.Create, FileAccess.Write))
            {
                // The serializer is built from T, the compile-time type of the argument.
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(fileStream, objectToSerialize);
            }

        }
    }
}
