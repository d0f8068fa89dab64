/*
 * Exposes three MEF exports under fixed contract names, all forwarding to one
 * XmlTransformationManager that is created lazily. One export picks stylesheets for an input file
 * and target format, one runs them to write an output file, and one reads the file's attachments.
 * Each call runs inside a TraceScope and marks it Done when it completes normally. Exceptions that
 * IsCatchingAllowed accepts are traced as errors and turned into null or false, so callers get a
 * plain return value instead.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.Business;
using System;
using System.ComponentModel.Composition;
using Torderel.Framework.Diagnostics;

namespace Torderel.ZUGFeRD.ServiceBus.PlugIns
{  
    /// <summary>
    /// A plugin that resolves and executes xsl-stylesheets for invoice transformation into different formats.
    /// 
    /// REMARK: The Method-Signatures are fix, because of backwards compatibility with Extension-Contracts. 
    /// </summary>
    public class XInvoiceXslTransformerPlugIn
    {
        /// <summary>
        /// One manager per plug-in instance, created on first access by the property below and
        /// shared by all three exports.
        /// </summary>
        private XmlTransformationManager xmlTransformationManager;

        private XmlTransformationManager XmlTransformationManager
        {
            get { return xmlTransformationManager ?? (xmlTransformationManager = new XmlTransformationManager()); }
        }

        /// <summary>
        /// Resolves a xsl-stylesheet by a given xml file (decides the input format of the xml document) 
        /// and the name of the target file (decides the output format).
        /// </summary>
        /// <param name="inputFile">The file path of the XML file the xsl should be applied to.</param>
        /// <param name="targetFormat">The name of the target file to be generated.</param>
        /// <returns>File path of Xsl-Stylesheet.</returns>
        [Export("Torderel.Extensions.XmlTransformer.XslResolverContract")]
        public string[] GetXsl(string inputFile, string targetFormat)
        {
            using (var scope = new TraceScope(
                opCode: XInvoiceXslTransformerPlugInModule.GetXsl
                , text: "inputFile, targetFormat: " + targetFormat
                ))
            {
                try
                {
                    // A false result from TryGetXsl and a caught exception both end in null, so
                    // only the trace tells "no stylesheet found" apart from a failure.
                    if (XmlTransformationManager.TryGetXsl(inputFile, targetFormat, out string[] xslFilePaths))
                    {
                        scope.Done();
                        return xslFilePaths;
                    }

                    // Done is called on both normal paths but not after a caught exception, so in
                    // that case the scope ends without being marked done.
                    scope.Done();
                    return null;
                }
                catch (Exception e) when (e.IsCatchingAllowed())
                {
                    // Only logs the exception; control then falls through to the null return
                    // below.
                    Tracer.Error(Namespace.TraceCategory, e);
                }
                return null;
            }
        }

        /// <summary>
        /// Executes a certain xsl-stylesheet on the input-file and saves the output file for further
        /// validation or processing.
        /// </summary>
        /// <param name="inputFile">The input file path.</param>
        /// <param name="xslFiles">The xsl -stylesheet-file paths.</param>
        /// <param name="outputFile">The output file path.</param>
        /// <returns>True, if transformation process has been finished successfully.</returns>
        [Export("Torderel.Extensions.XmlTransformer.XslExecuterContract")]
        public bool ExecuteXslt(string inputFile, string[] xslFiles, string outputFile)
        {
            // The trace text records the parameter names and the number of stylesheets, not the
            // paths themselves.
            using (var scope = new TraceScope(
                XInvoiceXslTransformerPlugInModule.ExecuteXslt,
                $"{nameof(inputFile)}, {nameof(xslFiles)} #{xslFiles?.Length}, {nameof(outputFile)}"
                ))
            {
                try
                {
                    // The manager's own result is passed through unchanged. A false return from
                    // this method can therefore come from the manager or from a caught exception.
                    var success = XmlTransformationManager.Execute(inputFile, xslFiles, outputFile);

                    scope.Done();
                    return success;
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                }

                return false;
            }
        }

        /// <summary>
        /// If possible, returns all attachements from working input file.
        /// </summary>
        /// <param name="inputFile">The input file path.</param>
        /// <returns>The list of all found attachements or null, if xml file could not be read.</returns>
        [Export("Torderel.Extensions.XmlTransformer.XmlAttachmentsContract")]
        public object GetAttachments(string inputFile)
        {
            using (var scope = new TraceScope(
                XInvoiceXslTransformerPlugInModule.GetAttachments,
                $"{nameof(inputFile)}"
                ))
            {
                try
                {
                    // Attachments are typed as object to match the contract. Null means the
                    // manager found nothing readable, or an exception was caught.
                    if (XmlTransformationManager.TryGetAttachments(inputFile, out object attachments))
                    {
                        scope.Done();
                        return attachments;
                    }

                    scope.Done();
                    return null;
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    // Logged, then control falls through to the null return, as in GetXsl.
                    Tracer.Error(Namespace.TraceCategory, ex);
                }

                return null;
            }
        }
    }
}
