/*
 * Loads a plug-in XML transformer through MEF and exposes its three imported delegates: one picks
 * stylesheets for an input file and a target format, one runs the transformation, and one extracts
 * attachments. The constructor builds the composition container from an assembly path named in
 * configuration when FixedXmlTransformerLoad is true, and otherwise from a directory returned by
 * the component resolver. If neither source yields a container, the imports stay null and every
 * call returns false. ConvertXmlInvoiceToHtml chains TryGetXsl and Transform for .xml input.
 * Public calls trace non-system exceptions and return false, and Dispose releases the container.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using ConverterServiceAppSettings = Torderel.DocumentViewer.ConverterService.Extensions.ConverterServiceAppSettings;
using TorderelComponentResolver = Torderel.DocumentViewer.ConverterService.Extensions.TorderelComponentResolver;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper.Xsl
{
    public class XslWrapper : IDisposable
    {
        /// <summary>
        /// Owns the composed parts. It stays null when no component could be located, and Dispose
        /// tolerates that through the null-conditional call.
        /// </summary>
        private CompositionContainer _compositionContainer;

        /// <summary>
        /// AllowDefault lets composition succeed without a matching export and leaves the property
        /// null. Callers then invoke it through ?. and treat the null result as failure.
        /// </summary>
        [Import("Torderel.Extensions.XmlTransformer.XslResolverContract", AllowDefault = true)]
        private Func<string, string, string[]> GetXslFunction { get; set; }

        /// <summary>
        /// A null delegate makes the invocation in Transform null, and the == true comparison turns
        /// that into false.
        /// </summary>
        [Import("Torderel.Extensions.XmlTransformer.XslExecuterContract", AllowDefault = true)]
        private Func<string, string[], string, bool> ExecuteXsltFunction { get; set; }

        /// <summary>
        /// Returns an attachment object of unspecified type for an input file, or null when there
        /// is nothing to return.
        /// </summary>
        [Import("Torderel.Extensions.XmlTransformer.XmlAttachmentsContract", AllowDefault = true)]
        private Func<string, object> GetAttachment { get; set; }

        /// <summary>
        /// Loading happens eagerly here. Non-system exceptions during loading are traced and
        /// swallowed, so a missing or broken plug-in leaves all imports null instead of failing
        /// construction.
        /// </summary>
        public XslWrapper()
        {
            using (var traceScope = new TraceScope(XslWrapperModule.Constructor))
            {
                LoadXmlTransformerComponent();
                traceScope.Done();
            }
        }

        public void Dispose()
        {
            using (var traceScope = new TraceScope(XslWrapperModule.Dispose))
            {
                _compositionContainer?.Dispose();
                traceScope.Done();
            }
        }

        /// <summary>
        /// Reads EnableXmlTransformer, and a missing setting defaults to "true". An unparsable
        /// value such as "yes" gives false because TryParse fails.
        /// </summary>
        public bool XmlToHtmlConvertEnabled
        {
            get
            {
                bool isEnabled;
                return bool.TryParse(ConverterServiceAppSettings.Read("EnableXmlTransformer") ?? "true", out isEnabled) && isEnabled;
            }
        }

        /// <summary>
        /// Rejects null input and names that do not end in .xml before asking for "html"
        /// stylesheets. The check ignores case, so invoice.XML passes. Returns true only if both
        /// the stylesheet lookup and the transformation succeed.
        /// </summary>
        public bool ConvertXmlInvoiceToHtml(string inputFilename, string outputFilename)
        {
            using (var traceScope = new DispatchedTraceScope(XslWrapperModule.ConvertXmlInvoiceToHtml, "inputFilename: " + inputFilename + " outputFilename: " + outputFilename))
            {
                try
                {
                    if (inputFilename == null || !inputFilename.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return false;
                    }

                    // Transform runs only when TryGetXsl found stylesheets, because &&
                    // short-circuits.
                    if (TryGetXsl(inputFilename, "html", out string[] xslFiles) && Transform(inputFilename, xslFiles, outputFilename))
                    {
                        return true;
                    }
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    traceScope.TraceError(e);
                }
            }

            return false;
        }

        /// <summary>
        /// xslFiles stays null on every failure path, including a missing resolver delegate, a
        /// resolver returning null, or an exception. An empty array still counts as success.
        /// </summary>
        public bool TryGetXsl(string inputFile, string targetFormat, out string[] xslFiles)
        {
            using (var traceScope = new DispatchedTraceScope(XslWrapperModule.TryGetXsl, "inputFile: " + inputFile + " targetFormat: " + targetFormat))
            {
                xslFiles = null;

                try
                {
                    var result = GetXslFunction?.Invoke(inputFile, targetFormat);

                    if (result != null)
                    {
                        xslFiles = result;
                    }

                    return xslFiles != null;
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    traceScope.TraceError(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns false when the executer delegate is missing, reports failure or throws. Only a
        /// successful output file is copied to temp for the problem analyzer.
        /// </summary>
        public bool Transform(string inputFile, string[] xslFiles, string outputFile)
        {
            using (var traceScope = new DispatchedTraceScope(XslWrapperModule.Transform, "inputFile: " + inputFile + " outputFile: " + outputFile))
            {
                try
                {
                    var value = ExecuteXsltFunction?.Invoke(inputFile, xslFiles, outputFile) == true;

                    if (value)
                    {
                        ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(outputFile, "XslWrapper.Transform", "Xsl to html");
                    }

                    return value;
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    traceScope.TraceError(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// attachments is null whenever false is returned, whether the delegate is missing, returns
        /// null or throws.
        /// </summary>
        public bool TryGetAttachments(string inputFile, out object attachments)
        {
            using (var traceScope = new DispatchedTraceScope(XslWrapperModule.TryGetAttachments, "inputFile: " + inputFile))
            {
                attachments = null;

                try
                {
                    attachments = GetAttachment?.Invoke(inputFile);

                    return attachments != null;
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    traceScope.TraceError(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Configuration takes precedence. Once fixed loading is enabled, the directory search is
        /// never tried, even if loading from the configured path fails.
        /// </summary>
        private void LoadXmlTransformerComponent()
        {
            using (var traceScope = new DispatchedTraceScope(XslWrapperModule.LoadXmlTransformerComponent))
            {
                try
                {
                    if (FullQualifiedAssemblyPathIsConfigured())
                    {
                        LoadXmlTransformerByAssemblyPath();
                        return;
                    }

                    LoadXmlTransformerByDirectorySearch();
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    traceScope.TraceError(e);
                }
            }
        }

        private bool FullQualifiedAssemblyPathIsConfigured()
        {
            using (var traceScope = new TraceScope(XslWrapperModule.FullQualifiedAssemblyPathIsConfigured))
            {
                // Only an explicit, parsable true enables fixed loading. A missing or malformed
                // FixedXmlTransformerLoad value selects the directory search.
                var value = ConverterServiceAppSettings.TryRead("FixedXmlTransformerLoad", out var resultString) && bool.TryParse(resultString, out var result) && result;
                traceScope.Done();
                return value;
            }
        }

        private void LoadXmlTransformerByAssemblyPath()
        {
            using (var traceScope = new TraceScope(XslWrapperModule.LoadXmlTransformerByAssemblyPath))
            {
                // A missing, blank or non-existent XmlTransformerHostAssembly path throws
                // FileNotFoundException, which carries the configured value (possibly null).
                if (!ConverterServiceAppSettings.TryRead("XmlTransformerHostAssembly", out var assemblyLocation) || string.IsNullOrWhiteSpace(assemblyLocation) || !File.Exists(assemblyLocation))
                {
                    throw new FileNotFoundException("Wrong application server config or file does not exist", assemblyLocation);
                }

                // The catalog is composed against this instance, which is how the private import
                // properties receive their delegates.
                _compositionContainer = new CompositionContainerBuilder().AddAssemblyCatalog(assemblyLocation).Build(this);
                traceScope.Done();
            }
        }

        private void LoadXmlTransformerByDirectorySearch()
        {
            // A null, empty or non-existent directory only produces an info trace and leaves the
            // container null, so later calls return false.
            var directory = TorderelComponentResolver.Instance.LocateComponent("K0005280");

            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                using (var scope = new DispatchedTraceScope(XslWrapperModule.LoadXmlTransformerByDirectorySearch))
                {
                    scope.TraceInfo("Could not locate component K0005280 or " + directory + " does not exist.");
                }

                return;
            }

            _compositionContainer = new CompositionContainerBuilder().AddTorderelDirectoryCatalog(directory).Build(this);
        }
    }
}
