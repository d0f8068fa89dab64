/*
 * Document viewer: the converter host 019, started by the converting engine 103 as the
 * viewer starts it (-p -t -l -c, no terminal) and reached over its WCF binding, converting files
 * made here (RTF and plain text); a new host for a call after the idle end; and the host's own ways
 * to end (its client ends, its idle time passes).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;

namespace PeldeRel.Suite.Tests
{
    [TestClass]
    public class ViewerTests
    {
        /// <summary>
        /// Resolved four directories above the test's base directory and then into the host
        /// project's Debug net48 output, so every test that starts a host needs that build at that
        /// relative place.
        /// </summary>
        private static readonly string HostExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "Torderel.DocumentViewer.ApplicationServer", "bin", "Debug", "net48", "Torderel.DocumentViewer.ApplicationServer.exe"));

        // The host as README's start line runs it, without a terminal (input and output are pipes).
        private static Process StartHost(string connectionId, int clientProcessId, string timeout)
        {
            // Redirecting requires UseShellExecute to be false, and with both pipes redirected the
            // host has no console. The arguments are the connection id, the idle time as
            // hours:minutes:seconds, the logging config name and the id of the process the host
            // watches.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(HostExe, $"-p {connectionId} -t {timeout} -l logging.config -c {clientProcessId}")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                }
            };
            // A false result from the start-and-wait call fails the test here, before anything
            // tries to reach a host that never signalled.
            Assert.IsTrue(InterprocessSynchronization.StartProcessAndWaitForSignal(process, connectionId), "the host signalled that it listens");
            return process;
        }

        [TestMethod]
        public void ConverterHost_ServesTheConvertingEngine()
        {
            // The process id keeps connection names apart when several runs share a machine, and
            // each test has its own prefix, so tests never share a host.
            var connectionId = "ViewerTest" + Process.GetCurrentProcess().Id;
            var textFile = Path.Combine(Path.GetTempPath(), connectionId + ".rtf");
            var pdfFile = Path.Combine(Path.GetTempPath(), connectionId + ".pdf");
            // The .rtf file holds plain text lines without RTF markup; one page is expected from
            // it.
            File.WriteAllText(textFile, "Rechnung 4711\nZeile zwei\n");
            File.WriteAllText(pdfFile, "%PDF-1.4\n%%EOF\n");
            // Stop runs in finally, so the host started here is stopped even when an assertion
            // fails.
            var engine = (ConvertingEngine)ConvertingEngine.GetInstance();
            // The arguments are the host path, the logging config, a one-minute idle time and the
            // connection id.
            engine.Start(HostExe, "logging.config", TimeSpan.FromMinutes(1), connectionId);
            try
            {
                // a text page is rendered by the host itself (no licence needed)
                Assert.AreEqual(1, engine.GetPageCount(new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf }));
                // Page 1 is rendered at 96 dpi with JPEG quality 80, and the returned bytes are
                // decoded back into an image to check the rendered width.
                var page = engine.ConvertToImage(new ConvertParameter { PageNumber = 1, Dpi = 96, JpegQuality = 80, TargetType = FileType.Jpeg, PageParameter = new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf } });
                using (var image = System.Drawing.Image.FromStream(new MemoryStream(page.JpegBytes)))
                {
                    Assert.AreEqual(796, image.Width);
                }
                // The reported original size has to agree with the decoded width of 796, with 1123
                // as its height.
                Assert.AreEqual(new System.Windows.Size(796, 1123), page.OriginalImageSize);

                // PDF attachments stop at the GdPicture licence check, which the result reports
                var attachments = engine.ExtractAttachments(pdfFile, FileType.Pdf);
                // The failure comes back inside the result, with HasResult false and the text in
                // Error; an exception here would fail the test.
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
            }
        }

        [TestMethod]
        public void ConvertingEngine_GivesPagesOfATextFile()
        {
            var connectionId = "ViewerTxtTest" + Process.GetCurrentProcess().Id;
            var textFile = Path.Combine(Path.GetTempPath(), connectionId + ".txt");
            File.WriteAllText(textFile, string.Join("\n", new string[70]) + "Seite zwei\n");
            // The type is looked up from the .txt name rather than fixed, so this test also goes
            // through that lookup.
            var pageParameter = new PageParameter { FileName = textFile, SourceFileType = Torderel.DocumentViewer.Contracts.FileTypeHelper.GetFileType(textFile) };
            var engine = (ConvertingEngine)ConvertingEngine.GetInstance();
            engine.Start(HostExe, "logging.config", TimeSpan.FromMinutes(1), connectionId);
            try
            {
                Assert.AreEqual(2, engine.GetPageCount(pageParameter));
                // The second page has to come out at the same page size as the RTF page.
                var page = engine.ConvertToImage(new ConvertParameter { PageNumber = 2, Dpi = 96, JpegQuality = 80, TargetType = FileType.Jpeg, PageParameter = pageParameter });
                Assert.AreEqual(new System.Windows.Size(796, 1123), page.OriginalImageSize);
            }
            finally
            {
                engine.Stop();
                File.Delete(textFile);
            }
        }

        [TestMethod]
        public void ConvertingEngine_StartsANewHostAfterTheIdleEnd()
        {
            var connectionId = "ViewerRestartTest" + Process.GetCurrentProcess().Id;
            var textFile = Path.Combine(Path.GetTempPath(), connectionId + ".rtf");
            File.WriteAllText(textFile, "Rechnung 4711\n");
            var pageParameter = new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf };
            var engine = (ConvertingEngine)ConvertingEngine.GetInstance();
            // With a two-second idle time the first host can end during the sleep below.
            engine.Start(HostExe, "logging.config", TimeSpan.FromSeconds(2), connectionId);
            try
            {
                Assert.AreEqual(1, engine.GetPageCount(pageParameter));
                // the host ends 2 to 4 s after its last call; the next call gets a new host
                System.Threading.Thread.Sleep(8000);
                // The same call succeeding again shows that the engine reached a working host
                // after the first one ended.
                Assert.AreEqual(1, engine.GetPageCount(pageParameter));
            }
            finally
            {
                engine.Stop();
                File.Delete(textFile);
            }
        }

        [TestMethod]
        public void ConverterHost_EndsWhenItsClientEnds()
        {
            var connectionId = "ViewerClientTest" + Process.GetCurrentProcess().Id;
            // A process that only sleeps provides a client id for the host to watch.
            var client = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            // With a one-minute idle time, only the client's exit can end the host within this
            // test.
            var host = StartHost(connectionId, client.Id, "00:01:00");
            try
            {
                // the host still answers (without a terminal it waits on)
                var channel = ChannelFactory<IImageConverterChannel>.CreateChannel(WcfBindingFactory.Binding, new EndpointAddress(WcfBindingFactory.BaseAddress + connectionId));
                // Any call on the contract will do; a reply shows the host is serving before its
                // client goes away.
                channel.XInvoiceToHtmlSupported();
                channel.Close();
                // WaitForExit returns false after 30 s if the host keeps running, which fails the
                // assertion.
                client.Kill();
                Assert.IsTrue(host.WaitForExit(30000));
            }
            finally
            {
                // Whichever process is still alive is killed, so a failed assertion leaves neither
                // the host nor the sleep process behind.
                if (!client.HasExited) client.Kill();
                if (!host.HasExited) host.Kill();
            }
        }

        [TestMethod]
        public void ConverterHost_EndsWhenItsIdleTimePasses()
        {
            var connectionId = "ViewerIdleTest" + Process.GetCurrentProcess().Id;
            // The watched client is this test process, which stays alive, and the host is never
            // called, so only the one-second idle time can end it.
            var host = StartHost(connectionId, Process.GetCurrentProcess().Id, "00:00:01");
            try
            {
                Assert.IsTrue(host.WaitForExit(30000));
            }
            finally
            {
                if (!host.HasExited) host.Kill();
            }
        }

        [TestMethod]
        public void ImageConverter_RefusesATypeWithoutConverterAfterAnotherFile()
        {
            var textFile = Path.GetTempFileName();
            // GetTempFileName creates an empty .tmp file; ChangeExtension gives a path beside it
            // ending in .bmp, which the save below creates.
            var bmpFile = Path.ChangeExtension(textFile, ".bmp");
            File.WriteAllText(textFile, "Rechnung 4711\n");
            using (var bitmap = new System.Drawing.Bitmap(30, 20)) bitmap.Save(bmpFile, System.Drawing.Imaging.ImageFormat.Bmp);
            // The converter runs in this process here, without a host.
            var converter = new ImageConverter();
            try
            {
                // The RTF call comes first so that both BMP calls follow a successful call for
                // another file type.
                Assert.AreEqual(1, converter.GetPageCount(new PageParameter { FileName = textFile, SourceFileType = FileType.Rtf }));
                var bmp = new PageParameter { FileName = bmpFile, SourceFileType = FileType.Bmp };
                // Both the page count and the rendering of the BMP file must throw
                // ConvertingException.
                Assert.ThrowsException<ConvertingException>(() => converter.GetPageCount(bmp));
                // the refused file is not drawn by the text file's converter
                Assert.ThrowsException<ConvertingException>(() => converter.ConvertToImage(new ConvertParameter { PageNumber = 1, Dpi = 96, JpegQuality = 80, TargetType = FileType.Jpeg, PageParameter = bmp }));
            }
            finally
            {
                File.Delete(textFile);
                File.Delete(bmpFile);
            }
        }

        [TestMethod]
        public void TxtConverter_PrintReportsThePdfItCouldNotWrite()
        {
            var textFile = Path.GetTempFileName();
            File.WriteAllText(textFile, "Rechnung 4711\n");
            try
            {
                // using disposes the batch object for the file even when the assertion inside
                // throws.
                using (var print = new Torderel.DocumentViewer.ConverterService.Converter.TxtConverter().ForBatchExecution(textFile))
                {
                    // the pages reach GdPicture, which refuses its licence: the print must not pass as written
                    var error = Assert.ThrowsException<InvalidOperationException>(() => print.ConvertToPdf(0, 1, textFile, textFile + ".pdf"));
                    // The message must be the licence text itself.
                    Assert.AreEqual("Invalid GdPicture license", error.Message);
                }
            }
            finally
            {
                File.Delete(textFile);
            }
        }

        [TestMethod]
        public void ViewerSettingsBuilder_FixesTheHostsChoicesInACopy()
        {
            var settings = new ViewerSettings();
            // Build must return a different object from the settings passed to the builder.
            var built = new ViewerSettingsBuilder(settings)
                .SetFeinAufloesung(true)
                .SetOcrTabPlacement(TabPlacement.Left)
                .Build();

            Assert.AreNotSame(settings, built);
            Assert.IsTrue(built.IsFeinAufloesungEnabled.Value);
            // A value set through the builder comes out with CanOverrideRegistry false, while
            // ThumbnailTabPlacement, which is never set here, keeps it true.
            Assert.IsFalse(built.IsFeinAufloesungEnabled.CanOverrideRegistry);
            // Choosing the Fein resolution leaves the Mittel and Grob ones false.
            Assert.IsFalse(built.IsMittelAufloesungEnabled.Value);
            Assert.IsFalse(built.IsGrobAufloesungEnabled.Value);
            Assert.AreEqual(TabPlacement.Left, built.OcrTabPlacement.Value);
            // no display optimisation chosen: Build sets "none"
            Assert.IsTrue(built.IsKeineAnzeigeOptimierungEnabled.Value);
            Assert.IsTrue(built.ThumbnailTabPlacement.CanOverrideRegistry);
        }

        [TestMethod]
        public void ViewerSettingsBuilder_KeepsTheHostsStrongOptimisationAlone()
        {
            // Only the strong optimisation is chosen, so Build must not also set the "none"
            // choice.
            var built = new ViewerSettingsBuilder(new ViewerSettings()).SetStarkeAnzeigeOptimierung(true).Build();

            Assert.IsTrue(built.IsStarkeAnzeigeOptimierungEnabled.Value);
            Assert.IsFalse(built.IsKeineAnzeigeOptimierungEnabled.Value);
        }

        [TestMethod]
        public void ConfigurationFile_ReadsTheOverlayOpacityWithDotOrCommaOnAGermanMachine()
        {
            var configFile = Path.GetTempFileName();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so the dot spelling is the one that
            // culture-bound parsing would not accept.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                foreach (var text in new[] { "0.5", "0,5" })
                {
                    // The opacity sits under WpfDocumentViewer, then Light_Optimization, then
                    // Second_Image_Overlay_Opacity.
                    File.WriteAllText(configFile, "<WpfDocumentViewer><Light_Optimization><Second_Image_Overlay_Opacity>" + text
                        + "</Second_Image_Overlay_Opacity></Light_Optimization></WpfDocumentViewer>");
                    ConfigurationFile.Read(configFile);
                    var light = ConfigurationFile.GetOptionValue<IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.Light_Optimization);
                    // AreEqual compares as objects here, so the stored value has to be a boxed
                    // double equal to 0.5; the text is the message that names which spelling
                    // failed.
                    Assert.AreEqual(0.5, light.Single(pair => pair.Key == ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity).Value, text);
                }
            }
            finally
            {
                // The thread's culture is restored first, so later tests on this thread parse as
                // before.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(configFile);
                // ConfigurationFile keeps what it read through static calls, so Read runs once
                // more, on the now-deleted path.
                ConfigurationFile.Read(configFile);
            }
        }
    }
}
