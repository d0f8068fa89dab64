/*
 * Checks PrintServiceConfigFile with its three dependencies mocked: a delegate that supplies the
 * file name, a file wrapper and an argument parser. GetFilename must hand back whatever the
 * delegate yields, and Read must return as many entries as the parser produces. Setup resets all
 * three before each test, and tests override the delegate or the parser as needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.TestFramework;
using Torderel.DocumentViewer.Utils.FileSystem;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Utils.Test.PrintHelper
{
    [TestClass]
    public class PrintServiceConfigFileTest
    {
        #region Fields

        // Mocks
        private Func<string, string> _fileManagerMock;
        private Mock<IFileWrapper> _fileWrapperMock;
        /// <summary>
        /// Its Parse result decides what Read returns in the tests below.
        /// </summary>
        private Mock<IPrintServiceArguments> _argumentHandlerMock;

        #endregion

        #region Test Initialization

        [TestInitialize]
        public void Setup()
        {
            // The default delegate ignores its argument. The GetFilename test replaces it before
            // constructing the instance, because the delegate is passed in at construction.
            _fileManagerMock = s => "";
            _fileWrapperMock = new Mock<IFileWrapper>();
            _argumentHandlerMock = new Mock<IPrintServiceArguments>();
        }

        #endregion

        #region Test Methods

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            GetFilename___Given_Filename_From_Dependency___Then_That_Filename_Is_Returned()
        {
            // Given
            _fileManagerMock = s => "configuration.cfg";


            // Constructor order is name delegate, file wrapper, argument parser.
            var instance = new PrintServiceConfigFile(_fileManagerMock, _fileWrapperMock.Object,
                                                      _argumentHandlerMock.Object);

            // When
            string filename = instance.GetFilename();

            // Then
            Assert.AreEqual("configuration.cfg", filename);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            Read___Given_Configfile_Contains_One_Element___Then_One_ListElement_Is_returned()
        {
            // Given
            IEnumerable<FileTypeAndPath> argumentsToReturn =
                CreateListOfFileTypeAndPaths(new[] { "Pdf:foobar.pdf" });

            // Parse is matched for any string, so whatever text Read hands it yields the prepared
            // list. The file wrapper has no setups, and the path "bla" plays no part in what is
            // checked.
            MockHelper.SetMockedReturnValue<IPrintServiceArguments, IEnumerable<FileTypeAndPath>>(
                _argumentHandlerMock,
                mock => mock.Parse(It.IsAny<string>()),
                argumentsToReturn);

            var instance = new PrintServiceConfigFile(_fileManagerMock, _fileWrapperMock.Object,
                                                      _argumentHandlerMock.Object);
            // When 
            IEnumerable<FileTypeAndPath> list = instance.Read("bla");

            // Then
            Assert.AreEqual(1, list.Count());
        }

        /// <summary>
        /// Same as the single-element case but with three entries, so a count of three shows that
        /// Read returns the parsed list whole rather than just its first entry.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            Read___Given_Configfile_Contains_Three_Elements___Then_Three_ListElements_Are_returned()
        {
            // Given
            IEnumerable<FileTypeAndPath> argumentsToReturn =
                CreateListOfFileTypeAndPaths(new[] { "Pdf:foobar.pdf", "Txt:foobar.txt", "Csv:foobar.csv" });

            MockHelper.SetMockedReturnValue<IPrintServiceArguments, IEnumerable<FileTypeAndPath>>(
                _argumentHandlerMock,
                mock => mock.Parse(It.IsAny<string>()),
                argumentsToReturn);

            var instance = new PrintServiceConfigFile(_fileManagerMock, _fileWrapperMock.Object,
                                                      _argumentHandlerMock.Object);
            // When 
            IEnumerable<FileTypeAndPath> list = instance.Read("bla");

            // Then
            Assert.AreEqual(3, list.Count());
        }

        #endregion

        #region Methods


        /// <summary>
        /// Builds the entries through the string constructor, so each input uses the Type:path form
        /// covered in FileTypeAndPathTest.
        /// </summary>
        private static IEnumerable<FileTypeAndPath> CreateListOfFileTypeAndPaths(
            IEnumerable<string> argumentStrings)
        {
            var list = new List<FileTypeAndPath>();

            argumentStrings.ToList().ForEach(s => list.Add(new FileTypeAndPath(s)));

            return list;
        }

        #endregion
    }
}
