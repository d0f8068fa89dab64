// Stand-in for Saxon.Api.XsltCompiler: compiles a stylesheet with System.Xml.Xsl (XSLT 1.0); BaseUri resolves includes.
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Saxon.Api
{
    /// <summary>
    /// Only XSLT 1.0 stylesheets compile here, because System.Xml.Xsl does the work, unlike Saxon,
    /// which also compiles XSLT 2.0 and 3.0.
    /// </summary>
    public class XsltCompiler
    {
        public Uri BaseUri { get; set; }

        public XsltExecutable Compile(Stream stylesheet)
        {
            var transform = new XslCompiledTransform();
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            using (var reader = BaseUri == null ? XmlReader.Create(stylesheet, settings) : XmlReader.Create(stylesheet, settings, BaseUri.AbsoluteUri))
            {
                transform.Load(reader, XsltSettings.Default, new XmlUrlResolver());
            }
            return new XsltExecutable(transform);
        }
    }
}
