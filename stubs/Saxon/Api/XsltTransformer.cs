// Stand-in for Saxon.Api.XsltTransformer: runs the stylesheet on the input stream into a serializer's output stream.
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Saxon.Api
{
    public class XsltTransformer
    {
        private readonly XslCompiledTransform transform;
        private Stream input;
        private Uri baseUri;

        internal XsltTransformer(XslCompiledTransform transform)
        {
            this.transform = transform;
        }

        public void SetInputStream(Stream input, Uri baseUri)
        {
            this.input = input;
            this.baseUri = baseUri;
        }

        public void Run(Serializer destination)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            using (var reader = baseUri == null ? XmlReader.Create(input, settings) : XmlReader.Create(input, settings, baseUri.AbsoluteUri))
            using (var writer = XmlWriter.Create(destination.OutputStream, transform.OutputSettings))
            {
                // Runs XslCompiledTransform, so only XSLT 1.0 stylesheets work, unlike Saxon,
                // which also runs XSLT 2.0 and 3.0.
                transform.Transform(reader, null, writer);
            }
        }
    }
}
