/*
 * Turns an invoice XML file into a rendered document by running one or more XSLT stylesheets with
 * Saxon, one after another, and also reports the invoice's attachments. TryGetXsl reads the
 * invoice, looks up its version in the scenario catalogue and picks the stylesheet chain, and
 * Execute then runs that chain from the input file to the output file. The TransformXxx methods
 * instead take an XML string and run stylesheets embedded in the assembly. Every chain becomes a
 * list of TransformStep objects in which each step reads the file that the step before it wrote.
 * Intermediate files are tracked in tempFiles and deleted once Transform finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using OpCodes = Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Saxon.Api;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    public class XmlTransformationManager
    {
        /// <summary>
        /// Paths handed out by GetTempFilePath; DeleteTempFiles removes them at the end of every
        /// Transform call, whether it succeeds or fails.
        /// </summary>
        private readonly IList<string> tempFiles = new List<string>();

        /// <summary>
        /// The only target format TryGetXsl accepts, compared case-insensitively, so "HTML" passes
        /// and "pdf" returns false.
        /// </summary>
        private const string HtmlTargetOnlySupported = "html";
        /// <summary>
        /// Prefix of the embedded resource names; the Xsl constants built on it go through
        /// GetXslResourceStream, while the XslFile constants are file paths for GetXslFileStream.
        /// </summary>
        private const string XslPath = "Torderel.ZUGFeRD.ServiceBus.XmlTransformation.";
        private const string XslFilePath = "XInvoice\\visualize\\";
        private const string CiiXsl = XslPath + "cii-xr.xsl";
        private const string CiiXslFile = XslFilePath + "cii-xr.xsl";
        private const string UblXsl = XslPath + "ubl-invoice-xr.xsl";
        private const string UblXslFile = XslFilePath + "ubl-invoice-xr.xsl";
        private const string UblCreditNoteXsl = XslPath + "ubl-creditnote-xr.xsl";
        private const string UblCreditNoteXslFile = XslFilePath + "ubl-creditnote-xr.xsl";
        private const string ZugferdXsl = XslPath + "dcii-en16931.xsl";
        private const string XInvoiceXsl = XslPath + "dcii-v0.03.xsl";
        private const string XInvoiceToHtmlXslFile = XslFilePath + "xrechnung-html.xsl";

        /// <summary>
        /// Chooses the stylesheet chain that renders inputFile into targetFormat. It returns false
        /// for a missing file, for any format other than html, for an invoice version with no chain
        /// and for any exception it is allowed to catch, and the exception is traced rather than
        /// thrown.
        /// </summary>
        public bool TryGetXsl(string inputFile, string targetFormat, out string[] xslFiles)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.TryGetXsl, $"inputFile, targetFormat: {targetFormat}", Array.Empty<int>());
            xslFiles = null;
            try
            {
                if (string.IsNullOrEmpty(inputFile)
                 || !File.Exists(inputFile)
                 || string.IsNullOrEmpty(targetFormat)
                 || string.Compare(targetFormat, HtmlTargetOnlySupported, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    scope.Done();
                    return false;
                }

                // Null here means the invoice version is unknown, which makes the method return
                // false.
                xslFiles = DetermineXinvoiceVersion(inputFile);

                scope.Done();
                return xslFiles != null;
            }
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the stylesheets in xslFiles in order, starting from inputFile and ending in
        /// outputFile, and returns true when the last step produced output. Bad arguments return
        /// false, but exceptions from the transformation itself reach the caller because Transform
        /// rethrows them.
        /// </summary>
        public bool Execute(string inputFile, string[] xslFiles, string outputFile)
        {
            var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.Execute, $"{nameof(inputFile)}, {nameof(xslFiles)} #{xslFiles?.Length}, {nameof(outputFile)}", Array.Empty<int>());
            try
            {
                if (string.IsNullOrEmpty(inputFile)
                    || !File.Exists(inputFile) || xslFiles == null || !xslFiles.Any()
                    || string.IsNullOrEmpty(outputFile))
                {
                    scope.Done();
                    return false;
                }

                // The old output is deleted first, so a run that fails before its last step leaves
                // no earlier result that could pass for the new one.
                CleanUpPreviousOutput(outputFile);
                var transformSteps = ChainTransformSteps(inputFile, xslFiles, outputFile);
                // Only null counts as failure; an empty output file yields an empty string and
                // therefore true.
                var result = Transform(transformSteps) != null;
                scope.Done();
                return result;
            }
            finally
            {
                scope.Dispose();
            }
        }

        /// <summary>
        /// Loads the scenario catalogue and the invoice, then returns the attachment data that
        /// XInvoiceManager found for it. The result is false when the file is missing, when the
        /// invoice matches no scenario or has no attachments, and when an exception occurs.
        /// </summary>
        public bool TryGetAttachments(string inputFile, out object attachments)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.TryGetAttachments, nameof(inputFile), Array.Empty<int>());
            attachments = null;
            try
            {
                if (string.IsNullOrEmpty(inputFile)
                    || !File.Exists(inputFile))
                {
                    scope.Done();
                    return false;
                }

                var scenarioXmlPath = XInvoiceManager.GetFilePathRelativeToExecutingAssembly(Path.Combine("XInvoice", "scenarios.xml"));
                var scenariosDocument = new XmlDocument();
                scenariosDocument.Load(scenarioXmlPath);

                var document = new XmlDocument();
                document.Load(inputFile);

                var invoiceInfo = XInvoiceManager.GetXmlInvoiceInfo(scenariosDocument, document);
                attachments = invoiceInfo?.XmlAttachments;

                scope.Done();
                return attachments != null;
            }
            // wird von der COM-Schnittstelle aufgerufen, daher dürfen keine Exceptions rausgehen
            // da es im Vorfeld bereits zu Fehlern gekommen sein kann, wird hier auch nur return false
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                return false;
            }
        }

        /// <summary>
        /// Renders a ZUGFeRD XML string with one embedded stylesheet and returns the result text.
        /// The input is first written to a temp file, and both that file and the output file are
        /// deleted inside Transform.
        /// </summary>
        public string TransformZugferdV2(string xml)
        {
            var transformSteps = new List<TransformStep> { GetTransformStepFromSourceString(xml, ZugferdXsl) };
            return Transform(transformSteps);
        }

        /// <summary>
        /// Two-step chain: the first step converts the CII XML with CiiXsl, and the second reads
        /// that step's temp output and applies XInvoiceXsl. Only the text of the second output is
        /// returned.
        /// </summary>
        public string TransformXInvoiceCii(string xml)
        {
            var transformStep = GetTransformStepFromSourceString(xml, CiiXsl);
            var transformXInvoiceV03 = GetTransformStepFromSourcePath(transformStep.TargetFile, XInvoiceXsl);
            var xInvoiceV03Steps = new List<TransformStep> { transformStep, transformXInvoiceV03 };
            return Transform(xInvoiceV03Steps);
        }

        /// <summary>
        /// Same two-step chain as TransformXInvoiceCii, but the first step uses the UBL invoice
        /// stylesheet.
        /// </summary>
        public string TransformXInvoiceUbl(string xml)
        {
            var transformStep = GetTransformStepFromSourceString(xml, UblXsl);
            var transformXInvoiceV03 = GetTransformStepFromSourcePath(transformStep.TargetFile, XInvoiceXsl);
            var xInvoiceV03Steps = new List<TransformStep> { transformStep, transformXInvoiceV03 };
            return Transform(xInvoiceV03Steps);
        }

        /// <summary>
        /// Same two-step chain as TransformXInvoiceCii, but the first step uses the UBL credit note
        /// stylesheet.
        /// </summary>
        public string TransformXInvoiceUblCreditNote(string xml)
        {
            var transformStep = GetTransformStepFromSourceString(xml, UblCreditNoteXsl);
            var transformXInvoiceV03 = GetTransformStepFromSourcePath(transformStep.TargetFile, XInvoiceXsl);
            var xInvoiceV03Steps = new List<TransformStep> { transformStep, transformXInvoiceV03 };
            return Transform(xInvoiceV03Steps);
        }

        /// <summary>
        /// Maps the invoice version that XInvoiceManager reports to a chain of stylesheet file
        /// paths. Each known version gets its own first stylesheet followed by the shared
        /// XInvoiceToHtmlXslFile. An unknown version or a missing invoice info returns null. Load
        /// errors in either document propagate to the caller.
        /// </summary>
        private static string[] DetermineXinvoiceVersion(string inputFile)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.DetermineXinvoiceVersion, nameof(inputFile), Array.Empty<int>());
            var scenarioXmlPath = XInvoiceManager.GetFilePathRelativeToExecutingAssembly(Path.Combine("XInvoice", "scenarios.xml"));
            var scenariosDocument = new XmlDocument();
            scenariosDocument.Load(scenarioXmlPath);

            var document = new XmlDocument();
            document.Load(inputFile);
            var invoiceInfo = XInvoiceManager.GetXmlInvoiceInfo(scenariosDocument, document);
            switch (invoiceInfo?.Version)
            {
                case "cii-xr":
                    {
                        scope.Done();
                        return new[]
                        {
                            CiiXslFile,
                            XInvoiceToHtmlXslFile
                        };
                    }
                case "ubl-invoice-xr":
                    {
                        scope.Done();
                        return new[]
                        {
                            UblXslFile,
                            XInvoiceToHtmlXslFile
                        };
                    }
                case "ubl-creditnote-xr":
                    {
                        scope.Done();
                        return new[]
                        {
                            UblCreditNoteXslFile,
                            XInvoiceToHtmlXslFile
                        };
                    }
                default:
                    scope.Done();
                    return null;
            }
        }

        /// <summary>
        /// Deletes outputFile if it exists; an empty path or a missing file is not an error.
        /// </summary>
        private static void CleanUpPreviousOutput(string outputFile)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.CleanUpPreviousOutput, nameof(outputFile), Array.Empty<int>());
            if (string.IsNullOrEmpty(outputFile) || !File.Exists(outputFile))
            {
                scope.Done();
                return;
            }

            File.Delete(outputFile);
            scope.Done();
        }

        /// <summary>
        /// Builds one step per stylesheet and links each step's source to the previous step's
        /// target. For example, with two stylesheets step 0 reads inputFile and writes a new temp
        /// file, and step 1 reads that temp file and writes outputFile. With a single stylesheet
        /// the step goes straight from inputFile to outputFile. The final outputFile is never
        /// registered as a temp file, so it survives the cleanup.
        /// </summary>
        private IList<TransformStep> ChainTransformSteps(string inputFile, string[] xslFiles, string outputFile)
        {
            Guard.ArgumentNotNullOrEmptyString(inputFile, nameof(inputFile));
            Guard.ArgumentNotNullOrEmpty(xslFiles, nameof(xslFiles));
            Guard.ArgumentNotNullOrEmptyString(outputFile, nameof(outputFile));

            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.ChainTransformSteps, $"{nameof(inputFile)}, {nameof(xslFiles)} #{xslFiles.Length}, {nameof(outputFile)}", Array.Empty<int>());
            var result = new List<TransformStep>();
            try
            {
                for (var i = 0; i < xslFiles.Length; i++)
                {
                    var transformStep = new TransformStep
                    {
                        SourceFile = i == 0 ? inputFile : result[i - 1].TargetFile,
                        XslFile = GetXslFileStream(xslFiles[i]),
                        TargetFile = i == xslFiles.Length - 1 ? outputFile : GetTempFilePath()
                    };
                    result.Add(transformStep);
                }
            }
            catch
            {
                result.ForEach(ts => ts.XslFile?.Dispose());
                throw;
            }

            scope.Done();
            return result;
        }

        /// <summary>
        /// Compiles the step's stylesheet and transforms SourceFile into TargetFile. A fresh Saxon
        /// Processor is created for every step.
        /// </summary>
        private void ExecuteStep(TransformStep transformStep)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.ExecuteStep, nameof(transformStep), Array.Empty<int>());
            var processor = new Processor();
            var compiler = processor.NewXsltCompiler();
            // sonarqube S2930: Dispose() incomplete due to conditional dispose in the method
            // false positive: Methodenstück wird immer ausgeführt.
            if (transformStep.XslFile is FileStream fileStream)
            {
                var fileInformation = new FileInfo(fileStream.Name);
                compiler.BaseUri = new Uri(fileInformation.DirectoryName + @"\");
            }

            var executable = compiler.Compile(transformStep.XslFile);
            var transformer = executable.Load();
            var serializer = processor.NewSerializer();
            using (var outputStream = new FileStream(new FileInfo(transformStep.TargetFile).ToString(), FileMode.Create, FileAccess.Write))
            {
                serializer.SetOutputStream(outputStream);
                using (var sourceStream = new FileInfo(transformStep.SourceFile).OpenRead())
                {
                    // The input's base URI is the temp directory, so relative references resolved
                    // from the source document point there.
                    transformer.SetInputStream(sourceStream, new Uri(Path.GetTempPath()));
                    transformer.Run(serializer);
                    // The serializer is closed before the file stream, so buffered output is
                    // flushed before the file is closed.
                    serializer.Close();
                    outputStream.Close();
                }
            }

            scope.Done();
        }

        /// <summary>
        /// Opens a stylesheet file, resolved relative to the XInvoice component, for reading. The
        /// caller owns the returned stream.
        /// </summary>
        private Stream GetXslFileStream(string filePath)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.GetXslFileStream, $"{nameof(filePath)}: {filePath}", Array.Empty<int>());
            var xsltFile = new FileStream(XInvoiceManager.GetFilePathRelativeToXInvoiceComponent(filePath), FileMode.Open, FileAccess.Read);
            scope.Done();
            return xsltFile;
        }

        /// <summary>
        /// Reads a stylesheet embedded in the executing assembly. GetManifestResourceStream returns
        /// null when no resource has that exact name.
        /// </summary>
        private Stream GetXslResourceStream(string resourceName)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.GetXslResourceStream, $"{nameof(resourceName)}: {resourceName}", Array.Empty<int>());
            using var tracingMethod = Tracer.TraceMethod(Namespace.TraceCategory, Level.Information, new object[] { resourceName });
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            scope.Done();
            return stream;
        }

        /// <summary>
        /// Builds a unique path in the temp directory, such as xml_&lt;guid&gt;.xml, and registers
        /// it for deletion after the next Transform.
        /// </summary>
        private string GetTempFilePath()
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.GetTempFilePath, string.Empty, Array.Empty<int>());
            var tempFilePath = Path.Combine(Path.GetTempPath(), $"xml_{Guid.NewGuid()}.xml");
            tempFiles.Add(tempFilePath);
            scope.Done();
            return tempFilePath;
        }

        /// <summary>
        /// Failures are only traced, so one locked or missing file does not stop the remaining
        /// deletions or hide an exception raised by Transform.
        /// </summary>
        private void DeleteTempFiles()
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.DeleteTempFiles, string.Empty, Array.Empty<int>());
            foreach (var tempFile in tempFiles)
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch (Exception ex)
                {
                    Tracer.Information(Namespace.TraceCategory, ex);
                }
            }

            scope.Done();
        }

        /// <summary>
        /// Runs the steps in order and re-reads each target file, so the returned string is always
        /// the last step's output. An empty list returns null. The temp files are deleted in the
        /// finally block, after their text has been read.
        /// </summary>
        private string Transform(IList<TransformStep> transformSteps)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.Transform, $"{nameof(transformSteps)} #{transformSteps.Count}", Array.Empty<int>());
            try
            {
                string result = null;
                foreach (var transformStep in transformSteps)
                {
                    ExecuteStep(transformStep);
                    result = File.ReadAllText(transformStep.TargetFile);
                }

                scope.Done();
                return result;
            }
            catch (Exception ex)
            {
                Tracer.ErrorException(Namespace.TraceCategory, ex);
                throw;
            }
            finally
            {
                foreach (var transformStep in transformSteps)
                {
                    transformStep.XslFile?.Dispose();
                }

                DeleteTempFiles();
            }
        }

        /// <summary>
        /// Writes the XML string to a registered temp file and builds a step with that file as its
        /// source.
        /// </summary>
        private TransformStep GetTransformStepFromSourceString(string xmlContent, string xsl)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.GetTransformStepFromSourceString, $"{nameof(xmlContent)}, {nameof(xsl)}: {xsl}", Array.Empty<int>());
            try
            {
                var xmlFile = GetTempFilePath();
                File.WriteAllText(xmlFile, xmlContent);
                var result = GetTransformStepFromSourcePath(xmlFile, xsl);
                scope.Done();
                return result;
            }
            catch (Exception ex)
            {
                Tracer.ErrorException(Namespace.TraceCategory, ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a step that applies an embedded stylesheet to sourcePath and writes to a new temp
        /// file. Passing this step's TargetFile into the next call chains steps together.
        /// </summary>
        private TransformStep GetTransformStepFromSourcePath(string sourcePath, string xsl)
        {
            using var scope = new TraceScope(OpCodes.XmlTransformationManagerModule.GetTransformStepFromSourcePath, $"{nameof(sourcePath)}, {nameof(xsl)}: {xsl}", Array.Empty<int>());
            try
            {
                var result = new TransformStep();
                result.XslFile = GetXslResourceStream(xsl);
                result.SourceFile = sourcePath;
                result.TargetFile = GetTempFilePath();
                scope.Done();
                return result;
            }
            catch (Exception ex)
            {
                Tracer.ErrorException(Namespace.TraceCategory, ex);
                throw;
            }
        }

        /// <summary>
        /// One stage of a chain: the stylesheet to compile, the file it reads and the file it
        /// writes.
        /// </summary>
        private class TransformStep
        {
            public Stream XslFile { get; set; }

            public string SourceFile { get; set; }

            public string TargetFile { get; set; }
        }
    }
}
