/*
 * Runs the e-invoice test console once for the whole class over copies of the sample invoices in
 * tests/ZugferdInvoices, which are placed in a temporary config folder; under Mono the console
 * runs through the mono launcher, and otherwise directly. Standard output and standard error are
 * joined and cut into blocks keyed by the file name in each timing line, plus an "(all)" entry
 * holding everything. Four tests only look for expected lines in those blocks. The other three
 * call parts of the service bus in-process instead: the business-object step, the MEF XSLT exports
 * and the benchmark trace service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// E-invoices: the ZUGFeRD test console (114) started from its exe, loading the plug-in "Torderel.ZUGFeRD.ServiceBus"
    /// and running the invoices in tests/ZugferdInvoices through the service bus.
    /// </summary>
    [TestClass]
    public class ZugferdTests {
        /// <summary>
        /// Filled once by RunConsole before any test runs and only read afterwards; a file with no
        /// timing line has no key, so looking it up throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> output;

        /// <summary>
        /// The loop stops only when it finds Suite.sln, so the tests have to run from a directory
        /// below the repository root.
        /// </summary>
        private static string RepositoryRoot() {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "Suite.sln"))) {
                directory = directory.Parent;
            }
            return directory.FullName;
        }

        /// <summary>Runs the console once over all sample invoices and splits its output per file.</summary>
        [ClassInitialize]
        public static void RunConsole(TestContext context) {
            var root = RepositoryRoot();
            // Gets a new GUID-named folder on every run; it is deleted after the console exits.
            var config = Path.Combine(Path.GetTempPath(), "zugferd-" + Guid.NewGuid());
            var input = Path.Combine(config, "ZUGFeRD");
            Directory.CreateDirectory(input);
            // Every sample file is copied into the ZUGFeRD subfolder of the folder that the
            // environment variables below point the console at.
            foreach (var file in Directory.GetFiles(Path.Combine(root, "tests", "ZugferdInvoices"))) {
                File.Copy(file, Path.Combine(input, Path.GetFileName(file)));
            }
            var exe = Path.Combine(root, "Torderel.ZUGFeRD.TestConsole", "bin", "Debug", "net48", "Torderel.ZUGFeRD.TestConsole.exe");
            // Type.GetType("Mono.Runtime") is non-null only under Mono. In that case the quoted
            // exe path becomes the first argument to mono.
            var mono = Type.GetType("Mono.Runtime") != null;
            // 1 pass, no information trace, result details and criteria history shown.
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "1 false true true") {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            // Both variables are set so the console's config location is the temp folder on Mono
            // (XDG_CONFIG_HOME) and on Windows (APPDATA) alike.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            start.EnvironmentVariables["APPDATA"] = config;
            // Lets Mono resolve Windows-style paths, such as backslashes and differing case,
            // inside the console.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string text;
            using (var process = Process.Start(start)) {
                // Standard error is read asynchronously while standard output is read to its end,
                // so neither pipe can fill up and stall the console. Because the error text is
                // appended after all of standard output, its lines fall into the last file's block
                // as well.
                var error = process.StandardError.ReadToEndAsync();
                text = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
            }
            Directory.Delete(config, true);
            // Each file's block starts with its timing line "... ms : Execute <file>".
            output = new Dictionary<string, string>();
            var lines = text.Split('\n');
            string current = null;
            foreach (var line in lines) {
                // For example, the line "12 ms : Execute cii-invoice.xml" opens the key
                // "cii-invoice.xml", and the following lines go into that block until the next
                // marker. If a name repeats, its block starts again empty.
                var marker = line.IndexOf(" ms : Execute ", StringComparison.Ordinal);
                if (marker >= 0) {
                    current = line.Substring(marker + " ms : Execute ".Length).Trim();
                    output[current] = string.Empty;
                } else if (current != null) {
                    // Lines are split on '\n' and lose a trailing '\r' here, so the blocks read
                    // the same with Windows line endings.
                    output[current] += line.TrimEnd('\r') + "\n";
                }
            }
            // The licence warnings of the PDF come before its timing line; keep the whole output for it.
            output["(all)"] = text;
        }

        [TestMethod]
        public void CiiInvoice_IsMappedCheckedAndItsBuyerFoundInTheMasterData() {
            // A key has to match the logged name exactly, because the name is taken as everything
            // after the marker and then trimmed.
            var block = output["cii-invoice.xml"];
            StringAssert.Contains(block, "Version: urn:cen.eu:en16931:2017#conformant#urn:torderel.de:1p0:dcii");
            StringAssert.Contains(block, "Invoice Number: RE-2026-0815");
            StringAssert.Contains(block, "Invoice Amount: 595.00");
            StringAssert.Contains(block, "Tax Registration (Buyer): DE123456789");
            StringAssert.Contains(block, "Payment note: Zahlbar innerhalb von 30 Tagen ohne Abzug");
            StringAssert.Contains(block, "Legal check (§14): True");
            StringAssert.Contains(block, "Company Name: Muster Bau GmbH");
            // This line appears only because the console was started with the criteria history
            // shown.
            StringAssert.Contains(block, "==> TaxRegistration-Criteria");
        }

        [TestMethod]
        public void CiiInvoiceWithoutTaxTotal_IsMappedWhole_AndPassesTheLegalCheck() {
            var block = output["cii-invoice-without-tax-total.xml"];
            StringAssert.Contains(block, "Invoice Number: RE-2026-0816");
            StringAssert.Contains(block, "Legal check (§14): True");
        }

        [TestMethod]
        public void UblInvoice_IsTransformedToTheInternalCii_AndTwoCandidateCompaniesGiveNoMatch() {
            var block = output["ubl-invoice.xml"];
            StringAssert.Contains(block, "Invoice Number: UBL-4711");
            StringAssert.Contains(block, "Invoice Amount: 238.00");
            StringAssert.Contains(block, "Tax Registration (Seller): DE444555666");
            StringAssert.Contains(block, "Legal check (§14): True");
            StringAssert.Contains(block, "Address-Criteria Companies found:");
            // The block is passed as the message, so a failure prints the whole output for this
            // file.
            Assert.IsFalse(block.Contains("Final match"), block);
        }

        [TestMethod]
        public void FaultyInputs_StopWithTheirMessages() {
            StringAssert.Contains(output["broken.xml"], "ResultMessage: Die angegebende Datei ist keine XRechnung.");
            StringAssert.Contains(output["invoice.pdf"], "ResultMessage: Die angegebende Datei ist kein PDF/A.");
            // Checked in the whole output rather than the PDF's own block.
            StringAssert.Contains(output["(all)"], "GdPicture: licence key \"LICENSE-KEY-PLACEHOLDER\" rejected");
            var incomplete = output["cii-invoice-incomplete.xml"];
            StringAssert.Contains(incomplete, "Legal check (§14): False");
            StringAssert.Contains(incomplete, "In den Rechnungsinformationen fehlen relevante Daten.");
        }

        /// <summary>The generation step called for a version it has no type for makes no invoice: the result is an error.</summary>
        [TestMethod]
        public void BusinessObjectGeneration_OfAnUnknownVersion_IsAnError() {
            // The version is the UBL namespace, which is handed straight to the step without any
            // transformation.
            var info = new Torderel.ZUGFeRD.Interface.BusinessObjects.InvoiceInfo { Version = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2", Xml = "<Invoice/>" };
            var invoice = new Torderel.ZUGFeRD.Interface.BusinessObjects.Invoice();
            using (var step = new Torderel.ZUGFeRD.ServiceBus.Steps.BusinessObjectGenerationStep()) {
                // The invoice is passed by ref so the step can set ResultType on it; the step is
                // disposed when the using block ends.
                step.GenerateBusinessObject(info, ref invoice, null, null);
            }
            Assert.AreEqual(Torderel.Framework.ServiceBus.Crosscut.ResultType.Error, invoice.ResultType);
        }
    
        /// <summary>
        /// The XSLT exports the viewer's converter imports through MEF (as its XslWrapper does): the stylesheet chain for a
        /// UBL invoice, the HTML it writes, and the attachments of the invoice. (The catalog holds the exporting class alone:
        /// the suite assembly also holds WPF parts, which Mono cannot load.)
        /// </summary>
        [TestMethod]
        public void XslExports_TurnAUblInvoiceIntoHtml() {
            var invoice = Path.Combine(RepositoryRoot(), "tests", "ZugferdInvoices", "ubl-invoice.xml");
            var html = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            using (var container = new CompositionContainer(new TypeCatalog(typeof(Torderel.ZUGFeRD.ServiceBus.PlugIns.XInvoiceXslTransformerPlugIn)))) {
                var getXsl = container.GetExportedValue<Func<string, string, string[]>>("Torderel.Extensions.XmlTransformer.XslResolverContract");
                var executeXslt = container.GetExportedValue<Func<string, string[], string, bool>>("Torderel.Extensions.XmlTransformer.XslExecuterContract");
                var getAttachments = container.GetExportedValue<Func<string, object>>("Torderel.Extensions.XmlTransformer.XmlAttachmentsContract");

                // The resolver gives the stylesheet chain for a target format: two files for
                // "html" and null for "pdf".
                var xslFiles = getXsl(invoice, "html");
                CollectionAssert.AreEqual(new[] { "XInvoice\\visualize\\ubl-invoice-xr.xsl", "XInvoice\\visualize\\xrechnung-html.xsl" }, xslFiles);
                Assert.IsNull(getXsl(invoice, "pdf"));
                Assert.IsTrue(executeXslt(invoice, xslFiles, html));
                var page = File.ReadAllText(html);
                File.Delete(html);
                StringAssert.Contains(page, "<h1>Rechnung UBL-4711</h1>");
                StringAssert.Contains(page, "Kopierpapier A4, 500 Blatt");
                // Single requires exactly one attachment; the result is cast from object to the
                // non-generic IEnumerable first.
                var attachment = ((System.Collections.IEnumerable)getAttachments(invoice)).Cast<Torderel.ZUGFeRD.ServiceBus.BusinessObjects.XmlAttachment>().Single();
                Assert.AreEqual("lieferschein.txt", attachment.FileName);
                Assert.AreEqual("text/plain", attachment.MimeType);
                // FileContent is compared as the encoded text it holds, not as decoded bytes.
                Assert.AreEqual("TGllZmVyc2NoZWluIExTLTc3", attachment.FileContent);
            }
        }
    
        /// <summary>
        /// The plug-in's benchmark tracing, built as the plug-in registers it: with tracing on at level Information and
        /// both categories configured (tests/App.config), a timing writes its duration line to the Benchmark category and
        /// the process's module list to ModuleBenchmark, linked by one id.
        /// </summary>
        [TestMethod]
        public void BenchmarkTracing_WritesDurationAndModuleLines() {
            var manager = Torderel.Framework.Diagnostics.Tracer.TraceManager;
            // The global enabled flag and level are saved here and restored in finally, so this
            // test does not change tracing for other tests.
            var enabled = manager.TracingEnabled;
            var level = manager.TraceLevel;
            var lines = new StringWriter();
            var listener = new TextWriterTraceListener(lines);
            // The listener collects everything written through Trace into the StringWriter.
            Trace.Listeners.Add(listener);
            try {
                manager.TracingEnabled = true;
                manager.TraceLevel = Torderel.Framework.Diagnostics.Level.Information;
                var root = new Torderel.Framework.WorkItemModel.WorkItem();
                var service = (Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService)root.Services.AddNew(
                    typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.BenchmarkTraceService), typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService));
                // The ticket starts one timing. The first DoTrace on it writes and returns true; a
                // second one on the same ticket returns false.
                var ticket = service.PrepareTrace();
                Assert.IsTrue(service.DoTrace(ticket, "Execute {0}", "sample.xml"));
                Assert.IsFalse(service.DoTrace(ticket, "again"));
            } finally {
                Trace.Listeners.Remove(listener);
                manager.TracingEnabled = enabled;
                manager.TraceLevel = level;
            }
            // Flushed after removal so the buffered lines are in the writer before it is read.
            listener.Flush();
            var text = lines.ToString();
            // Single requires exactly one duration line in the Benchmark category.
            var benchmark = text.Split('\n').Single(l => l.Contains(" Torderel.ZUGFeRD.ServiceBus.Benchmark: "));
            StringAssert.Contains(benchmark, "Execute sample.xml - [");
            // The link is the text between the last '[' and the end, with ']' and '\r' trimmed
            // off: "... - [abc]" gives "abc", which the modules line must also carry.
            var link = benchmark.Substring(benchmark.LastIndexOf('[') + 1).TrimEnd(']', '\r');
            StringAssert.Contains(text, " Torderel.ZUGFeRD.ServiceBus.Benchmark.Modules: [" + link + "]");
        }
    }
}
