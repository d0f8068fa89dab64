/*
 * Converts AnalyserData to and from XML strings. Serializing stamps the version and writes XML
 * without namespaces. Deserializing can first validate against the embedded XSD and then reads the
 * object. It rethrows XML and schema errors and turns any other failure into an empty
 * AnalyserData.
 */
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.Business
{
    public static class AnalyserDataManager
    {
        public static string SerializeAnalyserData(ServiceContracts.BusinessObjects.AnalyserData analyserData)
        {
            // Overwrites Version with 3 before writing, so the object the caller passed is changed
            // too.
            analyserData.Version = 3;
            var serializer = new XmlSerializer(typeof(ServiceContracts.BusinessObjects.AnalyserData));

            // no namespaces in the xml
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace removes the xsi and xsd declarations
            // that the serializer adds by default.
            namespaces.Add(string.Empty, string.Empty);

            // serialize
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, analyserData, namespaces);
                stream.Seek(0, SeekOrigin.Begin);

                // load and return as string
                XmlDocument doc = new XmlDocument();
                // Reloading through XmlDocument drops the serializer's indentation whitespace, so
                // InnerXml returns compact markup.
                doc.Load(stream);
                return doc.InnerXml;
            }
        }


        /// <summary>
        /// Validates and deserializes an analyser xml.
        /// For performance reasons the xml file should only be validated once, when it's received from the analyser.
        /// In successive methods the xml file is trustworthy.
        /// </summary>
        public static ServiceContracts.BusinessObjects.AnalyserData DeserializeAnalyserData(string analyserDataXml, bool validateXml = true)
        {
            try
            {
                // validate xml
                if (validateXml)
                {
                    // Validation runs before the empty check. With validation on, an empty string
                    // fails here with XmlException; with it off, an empty string returns an empty
                    // AnalyserData.
                    XmlValidator.ValidateXml(analyserDataXml, EmbeddedResourceNamespaces.DocumentValidationXsd);
                }

                if (string.IsNullOrEmpty(analyserDataXml))
                {
                    return new ServiceContracts.BusinessObjects.AnalyserData();
                }

                using (var stringReader = new StringReader(analyserDataXml))
                {
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader reader = XmlReader.Create(stringReader, readerSettings))
                    {
                        var serializer = new XmlSerializer(typeof(ServiceContracts.BusinessObjects.AnalyserData));
                        return serializer.Deserialize(reader) as ServiceContracts.BusinessObjects.AnalyserData;
                    }
                }
            }
            catch (XmlException)
            {
                throw;
            }
            catch (System.Xml.Schema.XmlSchemaException)
            {
                throw;
            }
            catch (System.Exception)
            {
                // Everything else ends here, such as a null string with validation on, or reader
                // errors that XmlSerializer wraps in InvalidOperationException.
                return new ServiceContracts.BusinessObjects.AnalyserData();
            }
        }
    }
}
