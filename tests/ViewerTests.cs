/*
 * Document viewer (issue 6): the converter host 019 started as the viewer starts it (-p -t -l -c),
 * reached through the converting engine 103 over its WCF binding, converting files made here.
 * The host waits on Console.ReadKey, which under Mono returns at once without a terminal, so the
 * test runs it under `script` with an open input (README's start line).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;

namespace PeldeRel.Suite.Tests
{
    [TestClass]
    public class ViewerTests
    {
        private static readonly string HostExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "019_TorderelDocumentViewerApplicatio", "bin", "Debug", "net48", "Torderel.DocumentViewer.ApplicationServer.exe"));

        private static Process StartHost(string connectionId, int clientProcessId, string timeout)
        {
            var process = new Process
            {
                StartInfo = new ProcessStartInfo("bash",
                    $"-c \"sleep 120 | script -qec 'mono {HostExe} -p {connectionId} -t {timeout} -l logging.config -c {clientProcessId}' /dev/null > /dev/null\"")
                {
                    UseShellExecute = false
                }
            };
            Assert.IsTrue(InterprocessSynchronization.StartProcessAndWaitForSignal(process, connectionId), "the host signalled that it listens");
            return process;
        }

        private static int[] HostProcessIds(string connectionId)
        {
            var ps = Process.Start(new ProcessStartInfo("pgrep", $"-f \"^mono .*ApplicationServer.exe -p {connectionId} \"") { UseShellExecute = false, RedirectStandardOutput = true });
            var output = ps.StandardOutput.ReadToEnd();
            ps.WaitForExit();
            return Array.ConvertAll(output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        }

        private static bool HostRuns(string connectionId) => HostProcessIds(connectionId).Length > 0;

        private static void StopHost(Process host, string connectionId)
        {
            foreach (var id in HostProcessIds(connectionId))
            {
                Process.GetProcessById(id).Kill();
            }
            if (!host.HasExited) host.Kill();
        }

        [TestMethod]
        public void ConverterHost_ServesTheConvertingEngine()
        {
            var connectionId = "ViewerTest" + Process.GetCurrentProcess().Id;
            var host = StartHost(connectionId, Process.GetCurrentProcess().Id, "00:01:00");
            var textFile = Path.Combine(Path.GetTempPath(), connectionId + ".rtf");
            var pdfFile = Path.Combine(Path.GetTempPath(), connectionId + ".pdf");
            File.WriteAllText(textFile, "Rechnung 4711\nZeile zwei\n");
            File.WriteAllText(pdfFile, "%PDF-1.4\n%%EOF\n");
            var engine = new ConvertingEngine(new Mock<IServiceHostProcessManager>().Object, WcfBindingFactory.Binding);
            engine.Start(HostExe, "logging.config", TimeSpan.FromMinutes(1), connectionId);
            try
            {
                // a text page is rendered by the host itself (no licence needed)
                Assert.AreEqual(1, engine.GetPageCount(new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf }));
                var page = engine.ConvertToImage(new ConvertParameter { PageNumber = 1, Dpi = 96, JpegQuality = 80, TargetType = FileType.Jpeg, PageParameter = new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf } });
                using (var image = System.Drawing.Image.FromStream(new MemoryStream(page.JpegBytes)))
                {
                    Assert.AreEqual(796, image.Width);
                }
                Assert.AreEqual(new System.Windows.Size(796, 1123), page.OriginalImageSize);

                // PDF attachments stop at the GdPicture licence check, which the result reports
                var attachments = engine.ExtractAttachments(pdfFile, FileType.Pdf);
                Assert.IsFalse(attachments.HasResult);
                Assert.AreEqual("Invalid GdPicture license", attachments.Error);

                // without an XML transformer component there is no HTML view of an invoice
                Assert.IsFalse(engine.ConvertXmlInvoiceToHtml(textFile, textFile + ".html"));
            }
            finally
            {
                engine.Stop();
                File.Delete(textFile);
                File.Delete(pdfFile);
                StopHost(host, connectionId);
            }
        }

        [TestMethod]
        public void ConverterHost_EndsWhenItsClientEnds()
        {
            var connectionId = "ViewerClientTest" + Process.GetCurrentProcess().Id;
            var client = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            var host = StartHost(connectionId, client.Id, "00:01:00");
            Assert.IsTrue(HostRuns(connectionId));
            client.Kill();
            for (var i = 0; i < 100 && HostRuns(connectionId); i++) Thread.Sleep(100);
            Assert.IsFalse(HostRuns(connectionId));
            StopHost(host, connectionId);
        }

        [TestMethod]
        public void ViewerSettingsBuilder_FixesTheHostsChoicesInACopy()
        {
            var settings = new ViewerSettings();
            var built = new ViewerSettingsBuilder(settings)
                .SetFeinAufloesung(true)
                .SetOcrTabPlacement(TabPlacement.Left)
                .Build();

            Assert.AreNotSame(settings, built);
            Assert.IsTrue(built.IsFeinAufloesungEnabled.Value);
            Assert.IsFalse(built.IsFeinAufloesungEnabled.CanOverrideRegistry);
            Assert.IsFalse(built.IsMittelAufloesungEnabled.Value);
            Assert.IsFalse(built.IsGrobAufloesungEnabled.Value);
            Assert.AreEqual(TabPlacement.Left, built.OcrTabPlacement.Value);
            // no display optimisation chosen: Build sets "none"
            Assert.IsTrue(built.IsKeineAnzeigeOptimierungEnabled.Value);
            Assert.IsTrue(built.ThumbnailTabPlacement.CanOverrideRegistry);
        }
    }
}
