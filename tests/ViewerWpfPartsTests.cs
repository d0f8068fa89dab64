/*
 * Document viewer, WPF parts: the jobs of the controls 127 that run without WPF, through
 * the controls' own classes: "save as" prepares its dialog from the part's file definition, "e-mail"
 * writes an .eml draft of the document's parts and opens it (or reports an error), and the viewer's
 * settings go to and come back from the registry (Mono keeps a file-backed one).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;
using Moq;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.FileDialogs;
using Torderel.DocumentViewer.Controls.Mailing;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace PeldeRel.Suite.Tests
{
    [TestClass]
    public class ViewerWpfPartsTests
    {
        /// <summary>
        /// Plain properties keep whatever the helper sets, for the asserts to read back. ShowDialog
        /// and OpenFile throw, so preparing a dialog must never show it or open a file.
        /// </summary>
        private class RecordingSaveFileDialog : ISaveFileDialog
        {
            public bool AddExtension { get; set; }
            public string DefaultExt { get; set; }
            public string Filter { get; set; }
            public string FileName { get; set; }
            public bool? ShowDialog() => throw new NotSupportedException();
            public Stream OpenFile() => throw new NotSupportedException();
        }

        [TestMethod]
        public void SaveAs_prepares_the_dialog_from_the_parts_file_a_dta_file_keeping_its_own_extension()
        {
            // The helper gets a factory, so the dialogs it returns are recording ones.
            var helper = new FileDialogHelper(() => new RecordingSaveFileDialog());

            var pdf = helper.GetSaveFileDialogForFile(new FileDefinition { FileType = FileType.Jpeg, FileName = "Beleg.jpg" });
            // The DTA definition sets only IsDtaSepa and a name, no FileType, yet it must get the
            // dta extension and filter; its FileName is not checked.
            var dta = helper.GetSaveFileDialogForFile(new FileDefinition { IsDtaSepa = true, FileName = "Zahlungen.dta" });

            Assert.AreEqual("jpg", pdf.DefaultExt);
            // The filter string is compared whole, spacing and trailing semicolons included.
            Assert.AreEqual("JPEG Image File (*.jpg; *.jpeg) | *.jpg; *.jpeg;| All files (*.*) | *.*;", pdf.Filter);
            Assert.AreEqual("Beleg.jpg", pdf.FileName);
            Assert.AreEqual("dta", dta.DefaultExt);
            Assert.AreEqual("DTA file (*.dta) | *.dta;| All files (*.*) | *.*;", dta.Filter);
        }

        private static IDocument DocumentWithPartsOn(IEnumerable<string> files)
        {
            // ToList builds the mocked parts once, so every read of DocumentParts returns the same
            // part objects instead of new mocks from a rerun Select.
            var parts = files.Select(file =>
            {
                var part = new Mock<IDocumentPart>();
                // new Uri on an absolute path gives a file URI, and the source type marks the part
                // as lying in the file system.
                part.Setup(p => p.FileDefinition).Returns(new FileDefinition { FileUrl = new Uri(file), FileSourceType = FileSourceType.Filesystem });
                return part.Object;
            }).ToList();
            var document = new Mock<IDocument>();
            document.Setup(d => d.DocumentParts).Returns(parts);
            return document.Object;
        }

        private static string MakeFile(string name, string content)
        {
            // Each file gets its own GUID-named directory, so it keeps the exact name that is
            // later looked for in the attachment headers.
            var path = Path.Combine(Path.GetTempPath(), "viewer-mail-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        [TestMethod]
        public void EMail_writes_a_draft_with_every_part_attached_and_opens_it()
        {
            var files = new[] { MakeFile("Rechnung.pdf", "%PDF-1.4 Rechnung"), MakeFile("Lieferschein.txt", "Lieferschein 4711") };
            string opened = null, error = null;
            // The collaborators come in as delegates: the draft path generator, the EML writer,
            // the opener, the error reporter, the path lookup for a part and the MIME lookup. The
            // opener and reporter here only record what they receive.
            var helper = new EmlHelper(PrefixFilepathGenerator.FromEmptyPrefix().Generate, EmlWriter.WriteToFile,
                path => opened = path, text => error = text, FileManagerBase.GetPathToFileFromActiveDocumentPart, MimeTypeHelper.GetMimeType);

            helper.SendDocumentAsEmail(DocumentWithPartsOn(files));

            // error is also the assert message, so a failure shows the reported text.
            Assert.IsNull(error, error);
            Assert.IsNotNull(opened, "the draft was opened");
            // opened is the path the opener received; reading it shows the draft was written to
            // that path.
            var eml = File.ReadAllText(opened);
            StringAssert.Contains(eml, "X-Unsent: 1");
            StringAssert.Contains(eml, "filename=\"Rechnung.pdf\"");
            StringAssert.Contains(eml, "filename=\"Lieferschein.txt\"");
            // The text part's bytes must appear base64-encoded in the draft.
            StringAssert.Contains(eml, Convert.ToBase64String(File.ReadAllBytes(files[1])));
            File.Delete(opened);
        }

        [TestMethod]
        public void EMail_of_more_than_50_parts_is_reported_and_nothing_is_opened()
        {
            var file = MakeFile("Seite.txt", "Seite");
            string opened = null, error = null;
            var helper = new EmlHelper(PrefixFilepathGenerator.FromEmptyPrefix().Generate, EmlWriter.WriteToFile,
                path => opened = path, text => error = text, FileManagerBase.GetPathToFileFromActiveDocumentPart, MimeTypeHelper.GetMimeType);

            // Repeat gives 51 parts that all point at the same file, one more than the 50 in the
            // test's name.
            helper.SendDocumentAsEmail(DocumentWithPartsOn(Enumerable.Repeat(file, 51)));

            Assert.IsNull(opened);
            // The limit arrives through the error callback as text naming
            // ArgumentOutOfRangeException, not as an exception out of SendDocumentAsEmail.
            StringAssert.Contains(error, "ArgumentOutOfRangeException");
        }

        [TestMethod]
        public void Settings_saved_by_the_viewer_come_back_from_the_registry()
        {
            try
            {
                // The values go in as a string, a double and a bool, and loading must turn each
                // back into its typed setting.
                SettingsManager.SaveSetting("OcrTabPlacement", TabPlacement.Left.ToString());
                SettingsManager.SaveSetting("MainZoomLevel", 1.25);
                SettingsManager.SaveSetting("IsFitToWidthEnabled", true);

                var settings = SettingsManager.LoadSettingsFromRegistry();

                Assert.AreEqual(TabPlacement.Left, settings.OcrTabPlacement.Value);
                Assert.AreEqual(1.25, settings.MainZoomLevel.Value);
                Assert.IsTrue(settings.IsFitToWidthEnabled.Value);
                Assert.AreEqual(TabPlacement.Right, settings.SearchTabPlacement.Value, "a setting never saved keeps its default");
            }
            finally
            {
                // The false argument keeps DeleteSubKeyTree from throwing when the key is absent,
                // so cleanup also works if saving failed first.
                Registry.CurrentUser.DeleteSubKeyTree(SettingsManager.RegistryKeyPath, false);
            }
        }

        /// <summary>
        /// The result is a non-generic IEnumerable built by an iterator, with no count of its own.
        /// </summary>
        private static IEnumerable PagesOf(params string[] names)
        {
            foreach (var name in names)
            {
                yield return name;
            }
        }

        [TestMethod]
        public void Count_of_an_items_source_made_by_an_iterator_gives_its_items()
        {
            // System.Linq's Count needs IEnumerable<T>, so this call binds to a Count extension
            // for the non-generic IEnumerable from one of the imported namespaces, which has to
            // walk the iterator.
            Assert.AreEqual(3, PagesOf("Seite 1", "Seite 2", "Seite 3").Count());
        }
    }
}
