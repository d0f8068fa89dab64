/*
 * Checks that FileDialogHelper fills a save dialog's AddExtension, DefaultExt, Filter and FileName
 * from a FileDefinition. Setup gives the helper a factory that returns a property-only
 * TestingSaveFileDialog. Each test builds a FileDefinition through one of the two SubjectReturns
 * helpers, which store the result in _returnedDialog. A Verify helper then compares one property
 * against an exact expected string. The Verify helpers must run after a SubjectReturns call,
 * because _returnedDialog is null until one has run.
 */
using System;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Controls.FileDialogs;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test.FileDialogs
{
    [TestClass]
    public class FileDialogHelperTest
    {
        /// <summary>
        /// Expected tail of every filter: each case's own entry is followed by this all-files
        /// entry. The comparison is exact, so its spaces, pipes and trailing semicolon must match
        /// the helper's output character for character.
        /// </summary>
        const string AllFilesFilter = "| All files (*.*) | *.*;";

        private FileDialogHelper _subject;
        private ISaveFileDialog _saveFileDialogStub;

        /// <summary>
        /// Dialog produced by the last SubjectReturns call; every Verify helper reads from it.
        /// </summary>
        private ISaveFileDialog _returnedDialog;

        [TestInitialize]
        public void Setup()
        {
            _saveFileDialogStub = new TestingSaveFileDialog();

            // The lambda reads _saveFileDialogStub when it is called, not when it is created, so
            // it hands out the stub made for the current test. The assertions therefore read what
            // the helper wrote onto that stub.
            _subject = new FileDialogHelper(() => _saveFileDialogStub);
        }

        private void SubjectReturnsSaveFileDialogForFile(FileDefinition givenFileDefinition)
        {
            _returnedDialog = _subject.GetSaveFileDialogForFile(givenFileDefinition);
        }

        /// <summary>
        /// Shorthand for cases that only need type, source and name. FileUrl and IsDtaSepa stay at
        /// their defaults, and givenFileName defaults to null so that a missing name can be tested.
        /// </summary>
        private void SubjectReturnsSaveFileDialogForFile(FileType givenFileType, FileSourceType sourceType, string givenFileName = null)
        {
            _returnedDialog = _subject.GetSaveFileDialogForFile(new FileDefinition
                                                                    {
                                                                        FileType = givenFileType,
                                                                        FileSourceType = sourceType,
                                                                        FileName = givenFileName
                                                                    });
        }

        private void VerifyThatDefaultExtInReturnedSaveFileDialogIs(string expectedDefaultExt)
        {
            Assert.AreEqual(expectedDefaultExt, _returnedDialog.DefaultExt);
        }

        private void VerifyThatFilterInReturnedSaveFileDialogIs(string expectedFilter)
        {
            Assert.AreEqual(expectedFilter, _returnedDialog.Filter);
        }

        private void VerifyThatFilenameInReturnedSaveFileDialogIs(string expectedFilename)
        {
            Assert.AreEqual(expectedFilename, _returnedDialog.FileName);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void AddExtensionIsTrueForReturnedDialog()
        {
            // Default-constructed FileType and FileSourceType, with no name or URL: AddExtension
            // is expected to be true even for this minimal definition.
            SubjectReturnsSaveFileDialogForFile(new FileType(), new FileSourceType());
            Assert.IsTrue(_returnedDialog.AddExtension);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenXml__GivenFileUrl__ReturnsXmlString()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    FileType = FileType.Xml,
                    FileUrl = new Uri("http://files.example/foobar.xml")
                });

            VerifyThatDefaultExtInReturnedSaveFileDialogIs("xml");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenXml__GivenIsDtaSepa__GivenFileUrl__ReturnsXmlString()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    FileType = FileType.Xml,
                    IsDtaSepa = true,
                    FileUrl = new Uri("http://files.example/foobar.xml")
                });

            VerifyThatDefaultExtInReturnedSaveFileDialogIs("xml");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenDta__GivenIsDtaSepa__GivenFileUrl__ReturnsDtaString()
        {
            // No FileType is set here, so the expected "dta" can only come from the URL's
            // extension. Expected extensions carry no leading dot.
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                    FileUrl = new Uri("http://files.example/foobar.dta")
                });

            VerifyThatDefaultExtInReturnedSaveFileDialogIs("dta");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenIsDtaSepa__GivenNoFileUrl__GivenNoFileName__ReturnsEmptyString()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                });

            // With IsDtaSepa and neither a URL nor a name, there is no extension to take, so the
            // expected DefaultExt is an empty string rather than null.
            VerifyThatDefaultExtInReturnedSaveFileDialogIs("");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenIsDtaSepa__GivenNoFileUrl__GivenDtaFileName__ReturnsDtaString()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                    FileName = "foobar.dta"
                });

            VerifyThatDefaultExtInReturnedSaveFileDialogIs("dta");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DefaultExtInSaveDialog__GivenIsDtaSepa__GivenNoFileUrl__GivenXmlFileName__ReturnsXmlString()
        {
            // Without a URL the file name supplies the extension: "foobar.xml" gives "xml", just
            // as "foobar.dta" gives "dta" in the test above.
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                    FileName = "foobar.xml"
                });

            VerifyThatDefaultExtInReturnedSaveFileDialogIs("xml");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void FilterInSaveDialog__GivenJpg__GivenFileUrl__ReturnsJpgFilter()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    FileType = FileType.Jpeg,
                    FileUrl = new Uri("http://files.example/foobar.jpg")
                });

            // Filter format under test: a description, a pipe, then the patterns, each followed by
            // a semicolon. Jpg lists both the .jpg and the .jpeg patterns in one entry.
            VerifyThatFilterInReturnedSaveFileDialogIs("JPEG Image File (*.jpg; *.jpeg) | *.jpg; *.jpeg;" + AllFilesFilter);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void FilterInSaveDialog__GivenXml__GivenIsDtaSepa__GivenFileUrl__ReturnsXmlFilter()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    FileType = FileType.Xml,
                    IsDtaSepa = true,
                    FileUrl = new Uri("http://files.example/foobar.xml")
                });

            // An Xml type with IsDtaSepa still yields the XML filter, matching the "xml"
            // DefaultExt expected for the same input.
            VerifyThatFilterInReturnedSaveFileDialogIs("XML file (*.xml) | *.xml;" + AllFilesFilter);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void FilterInSaveDialog__GivenDta__GivenIsDtaSepa__GivenFileUrl__ReturnsDtaFilter()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                    FileUrl = new Uri("http://files.example/foobar.dta"),
                });

            // The DTA filter is expected from the .dta URL alone, with no FileType set.
            VerifyThatFilterInReturnedSaveFileDialogIs("DTA file (*.dta) | *.dta;" + AllFilesFilter);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void FilenameInSaveDialog__GivenFilename__ReturnsFilename()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    FileType = FileType.Xml,
                    FileName = "foobar.xml"
                });

            // A given FileName is expected to pass through unchanged.
            VerifyThatFilenameInReturnedSaveFileDialogIs("foobar.xml");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void FilenameInSaveDialog__GivenIsDtaSepa__GivenNoFilename__ReturnsFilename()
        {
            SubjectReturnsSaveFileDialogForFile(new FileDefinition
                {
                    IsDtaSepa = true,
                });

            // With IsDtaSepa and no name or URL, the expected name is "Document." ending in a dot,
            // which fits the empty DefaultExt expected for the same input.
            VerifyThatFilenameInReturnedSaveFileDialogIs("Document.");
        }
    }

    /// <summary>
    /// Property bag that takes the place of a real dialog: it stores whatever the helper sets and
    /// checks nothing. ShowDialog and OpenFile throw NotSupportedException, so a test that reaches
    /// either fails at once instead of opening UI or touching the file system.
    /// </summary>
    class TestingSaveFileDialog : ISaveFileDialog
    {
        public bool AddExtension { get; set; }
        public string DefaultExt { get; set; }
        public string Filter { get; set; }
        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            throw new NotSupportedException();
        }

        public System.IO.Stream OpenFile()
        {
            throw new NotSupportedException();
        }
    }
}
