/*
 * Runs one XSLT pass over an exported document file and saves the result to a destination file.
 * The stylesheet is compiled from a resource embedded in the executing assembly. The input is read
 * with the shared reader settings, transformed into memory, parsed again and saved. Progress goes
 * to standard output and XML errors go to standard error.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;
using PeldeRel.Globals.XmlSettings;

namespace PeldeRel.Migration.ExportDocuments
{
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed")]
    [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Code does not use external services", Scope = "Method", Target = "ProcessXsltOnly")]
    [SuppressMessage("General Audit Findings", "CA3064:#8 XmlTextWriter Usage In XmlDocument object creation.", Scope = "Method", Target = "ProcessXsltOnly", Justification = "Code does not use external services")]
    internal static class XsltTransformation
    {
        /// <summary>
        /// Do a simple XSLT Transformation.
        /// </summary>
        /// <param name="src">Source file</param>
        /// <param name="dst">Destination file</param>
        public static void ProcessXsltOnly(string src, string dst)
        {
            Console.Out.WriteLine("Applying XSLT to {0}", src);

            var xt = new XslCompiledTransform();
            // If the resource name does not match an embedded resource, the method returns with no
            // destination file and no message.
            using(var s = Assembly.GetExecutingAssembly().GetManifestResourceStream("ExportDocuments.DocumentConverter.xslt"))
            {
                if (s == null)
                {
                    return;
                }

                using (XmlReader r = XmlReader.Create(s, XmlSettings.XmlReaderStandardSettings))
                {
                    // Compiling the stylesheet happens outside the try block, so a stylesheet that
                    // fails to load propagates to the caller.
                    xt.Load(r);
                }
            }

            // Only XmlException is handled; other failures during load, transform or save
            // propagate.
            try
            {
                XmlDocument docInput = new XmlDocument();

                using (var dr = XmlReader.Create(src, XmlSettings.XmlReaderStandardSettings))
                {
                    docInput.Load(dr);
                }

                // The result is buffered in memory and parsed again, so it is saved only if the
                // transform produced well-formed XML.
                using var ms = new MemoryStream();
                xt.Transform(docInput, null, ms);

                var doc = new XmlDocument();
                // Writing leaves the stream position at the end, so it must be rewound before
                // reading, or the reader would see no content.
                ms.Seek(0, SeekOrigin.Begin);
                var xmlReader = XmlReader.Create(ms, XmlSettings.XmlReaderStandardSettings);
                doc.Load(xmlReader);
                doc.Save(dst);
            }
            catch (XmlException ex)
            {
                Console.Error.WriteLine("Error on XML transformation: {0}", ex.Message);
            }

            // Also reached after an XmlException was reported, with no destination written in that
            // case.
            Console.Out.WriteLine("Saved results to {0}", dst);
        }
    }
}
