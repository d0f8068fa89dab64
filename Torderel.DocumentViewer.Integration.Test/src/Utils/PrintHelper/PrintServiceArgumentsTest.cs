/*
 * Tests PrintServiceArguments. Build writes each added document part as "FileType:path" and joins
 * the entries with ":::", writing parts flagged as DtaSepa with the type Unknown. Parse splits
 * such a string back into entries. The Build tests are ignored, and the Parse tests run in the
 * GatedCheckin category. The mock-part helpers also replace the path delegate, so parts must be
 * created before the PrintServiceArguments that receives the delegate.
 */
using System;
using System.Linq;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.TestFramework;
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Integration.Test.Utils.PrintHelper
{
    [TestClass]
    public class PrintServiceArgumentsTest
    {
        /// <summary>
        /// Delegate passed into PrintServiceArguments to turn a part into the path it writes. Setup
        /// gives it an empty result, and every mock part created afterwards swaps in a file-name
        /// lookup.
        /// </summary>
        private Func<IDocumentPart, string> _fileManagerMock;
        [TestInitialize]
        public void Setup()
        {
            // Reset before each test so that a lookup installed by an earlier test's mock parts
            // does not carry over.
            _fileManagerMock = part => "";
        }

        [TestMethod]
        [Ignore]
        public void Build___Given_One_Valid_DocumentPart___Then_Correct_String_Is_Built()
        {
            //Arrange
            var part = CreateMockDocumentPart(FileType.Pdf, "foo.pdf");
            // The part is created first because CreateMockDocumentPart replaces the delegate.
            // Building the arguments earlier would capture the empty-path lambda and produce
            // "Pdf:" instead of "Pdf:foo.pdf".
            var printServiceArguments = new PrintServiceArguments(_fileManagerMock);
            printServiceArguments.Add(part.Object);
            
            //Act
            var actual = printServiceArguments.Build();
            
            //Assert
            Assert.AreEqual("Pdf:foo.pdf", actual);
        }

        [TestMethod]
        [Ignore]
        public void Build___Given_One_DtaSepa_DocumentPart___Then_Correct_String_With_Unknown_Filetype_Is_Built()
        {
            //Arrange
            var part = CreateMockDtaSepaDocumentPart(FileType.Pdf, "foo.pdf");
            // The FileType is Pdf, but the DtaSepa flag makes the expected type "Unknown".
            var printServiceArguments = new PrintServiceArguments(_fileManagerMock);
            printServiceArguments.Add(part.Object);
            
            //Act
            var actual = printServiceArguments.Build();
            
            //Assert
            Assert.AreEqual("Unknown:foo.pdf", actual);
        }

        [TestMethod]
        [Ignore]
        public void Build___Given_Two_Valid_DocumentParts___Then_Correct_String_Is_Built()
        {
            //Arrange
            var part1 = CreateMockDocumentPart(FileType.Pdf, "foo.pdf");
            // The entries must come out in the order the parts were added, joined by ":::".
            var part2 = CreateMockDocumentPart(FileType.Txt, "bar.txt");
            var printServiceArguments = new PrintServiceArguments(_fileManagerMock);
            printServiceArguments.Add(part1.Object);
            printServiceArguments.Add(part2.Object);
            
            //Act
            var actual = printServiceArguments.Build();
            
            //Assert
            Assert.AreEqual("Pdf:foo.pdf:::Txt:bar.txt", actual);
        }

        [TestMethod]
        [Ignore]
        public void Build___Given_Two_Valid_DocumentParts_With_Space_In_Path___Then_Correct_String_Is_Built()
        {
            //Arrange
            var part1 = CreateMockDocumentPart(FileType.Pdf, "test\\foo bar\\testdoc1.pdf");
            var part2 = CreateMockDocumentPart(FileType.Txt, "test\\foo bar.txt");
            // Paths with spaces, backslashes and a drive colon are expected verbatim, because only
            // the triple colon separates entries.
            var part3 = CreateMockDocumentPart(FileType.Docx, "C:\\\\my users\\foo bar.docx");
            var printServiceArguments = new PrintServiceArguments(_fileManagerMock);
            printServiceArguments.Add(part1.Object);
            printServiceArguments.Add(part2.Object);
            printServiceArguments.Add(part3.Object);
            
            //Act
            var actual = printServiceArguments.Build();
            
            //Assert
            Assert.AreEqual("Pdf:test\\foo bar\\testdoc1.pdf:::Txt:test\\foo bar.txt:::Docx:C:\\\\my users\\foo bar.docx", actual);
        }

        /// <summary>
        /// Parse uses the parameterless constructor, since splitting needs no path delegate.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Parse___Given_One_Element___Then_Returned_List_Has_One_Element()
        {
            //Arrange
            //Act
            var fileTypeAndPaths = new PrintServiceArguments().Parse("Pdf:foo.pdf");
            
            //Assert
            Assert.AreEqual(1, fileTypeAndPaths.Count());
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Parse___Given_Three_Elements___Then_Returned_List_Has_Three_Elements()
        {
            //Arrange
            //Act
            var fileTypeAndPaths = new PrintServiceArguments().Parse("Pdf:foo.pdf:::Txt:bar.txt:::Csv:baz.csv");
            
            //Assert
            Assert.AreEqual(3, fileTypeAndPaths.Count());
        }

        /// <summary>
        /// The "C:" inside the third entry must not split it: three entries are expected, not four.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Parse___Given_Three_Elements_With_Space_In_Path___Then_Returned_List_Has_Three_Elements()
        {
            //Arrange
            //Act
            var fileTypeAndPaths = new PrintServiceArguments().Parse("Pdf:test\\foo bar\\testdoc1.pdf:::Txt:test\\foo bar.txt:::Docx:C:\\\\my users\\foo bar.docx");
            
            //Assert
            Assert.AreEqual(3,fileTypeAndPaths.Count());
        }

        /// <summary>
        /// Same as CreateMockDocumentPart but with IsDtaSepa set to true.
        /// </summary>
        private Mock<IDocumentPart> CreateMockDtaSepaDocumentPart(FileType fileType, string filename)
        {
            return CreateMockDocumentPart(fileType, filename, true);
        }

        private Mock<IDocumentPart> CreateMockDocumentPart(FileType filetype, string filename, bool isDtaSepa = false)
        {
            // The FileDefinition carries the type, name and DtaSepa flag that Build reads from the
            // part.
            var fileDefinition = new FileDefinition
            {
                FileType = filetype,
                FileName = filename,
                IsDtaSepa = isDtaSepa
            };
            
            var result = new Mock<IDocumentPart>();
            // Makes the mock's FileDefinition property return the definition built above.
            result.SetMockedReturnValue(mock => mock.FileDefinition, fileDefinition);
            // Overwrites the shared delegate so that the written path equals the part's FileName,
            // for example "foo.pdf".
            _fileManagerMock = part => part.FileDefinition.FileName;
            return result;
        }
    }
}
