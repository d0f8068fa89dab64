/*
 * Parses an XML string and checks it against an XSD embedded in this assembly, and reports any
 * problem by throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace PeldeRel.Recognition.ServiceContracts
{
    public static class XmlValidator
    {
        /// <summary>
        /// throws an exception for invalid xml
        /// </summary>
        /// <param name="analyserDataXml"></param>
        public static void ValidateXml(string analyserDataXml, string xsdEmbeddedResourceFullNameSpacePath)
        {
            using (var stringReader = new StringReader(analyserDataXml))
            {
                // Malformed XML throws XmlException here, before any schema is loaded.
                XDocument xdoc = XDocument.Load(stringReader);

                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add(GetXsdSchema(xsdEmbeddedResourceFullNameSpacePath));
                // The handler rethrows the first error or warning as XmlSchemaValidationException,
                // so validation stops at that point.
                xdoc.Validate(schemaSet, (sender, e) => { throw e.Exception; });
            }
        }

        private static XmlSchema GetXsdSchema(string nameSpaceToResourceStream)
        {
            // Messages raised while reading the schema are ignored. An unknown resource name gives
            // a null stream, which the reader rejects.
            using (Stream xsdStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(nameSpaceToResourceStream))
            using (var xsdReader = new XmlTextReader(xsdStream))
            {
                return XmlSchema.Read(xsdReader, (sender, args) => { });
            }
        }
    }
}
