/*
 * Checks TrennstrichBehaviorHelper.GetTrennstrichVisibility, which takes the current page and the
 * document and returns a Visibility. The tests expect Visible only when the page is the last page
 * of a document part that has another part after it. They expect Collapsed for a missing page or
 * document, a page from outside the document, a document with one part, a page in the middle of a
 * part, and the last page of the last part. Documents are either built by DocumentBuilder with a
 * given page count per part or mocked with Moq.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Pages;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using System.Linq;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class TrennstrichBehaviorHelperTest
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__CurrentPageNotSet__ReturnCollapsed()
        {
            // Arrange
            var givenDocument = new DocumentBase();

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(null, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__DocumentNotSet__ReturnCollapsed()
        {
            // Arrange
            var coverPage = new UnknownPage(new FileDefinition());

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(coverPage, null);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        /// <summary>
        /// The built document has four parts with 3, 4, 2 and 1 pages, the same layout the later
        /// tests pick pages from.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__PageNotPartOfDocument__ReturnCollapsed()
        {
            // Arrange
            var givenDocument = new DocumentBuilder()
                                        .WithNumDocParts(4)
                                        .WithNumPages(3, 4, 2, 1)
                                        .Build();

            // A loose Moq mock of IPage is a fresh object that is not among the built document's
            // pages, so the helper must not treat it as found.
            var currentPage = new Mock<IPage>().Object;

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(currentPage, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__DocumentWithOneDocPart__ReturnCollapsed()
        {
            // Arrange
            var currentPage = new UnknownPage(new FileDefinition());

            // Nothing is set up on this single part, and the test still expects Collapsed whenever
            // the document holds only one part.
            var givenDocumentPartMock = new Mock<IDocumentPart>();

            var givenDocument = new Mock<IDocument>();
            // Returns with a lambda runs on every read of DocumentParts, so each call gets a new
            // one-element list.
            givenDocument.Setup(_ => _.DocumentParts)
                .Returns(() =>
                {
                    return new[] { givenDocumentPartMock.Object }.ToList();
                });

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(currentPage, givenDocument.Object);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__CurrentPageIsNotLastPageInDocPart__ReturnCollapsed()
        {
            // Arrange
            var givenDocument = new DocumentBuilder()
                                        .WithNumDocParts(4)
                                        .WithNumPages(3, 4, 2, 1)
                                        .Build();

            // ElementAt(1) of the first part's three pages is its middle page, so another page of
            // the same part still follows it.
            var currentPage = givenDocument.DocumentParts.First().Pages.ElementAt(1);

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(currentPage, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__CurrentPageIsLastPageInLastDocPart__ReturnCollapsed()
        {
            // Arrange
            var givenDocument = new DocumentBuilder()
                                        .WithNumDocParts(4)
                                        .WithNumPages(3, 4, 2, 1)
                                        .Build();

            // The last part has one page, so ElementAt(0) is both its first and its last page; no
            // part follows, so Collapsed is expected.
            var currentPage = givenDocument.DocumentParts.Last().Pages.ElementAt(0);

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(currentPage, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Collapsed, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__GivenTwoDocPartsAndCurrentPageIsLastPageOfFirstDocPart__ReturnVisible()
        {
            // Arrange
            var givenDocument = new DocumentBuilder().WithNumDocParts(2)
                                        .WithNumPages(1, 1)
                                        .Build();

            // With one page per part, ElementAt(0) of the first part is that part's last page, and
            // the second part follows it.
            var notLastpage = givenDocument.DocumentParts.First().Pages.ElementAt(0);

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(notLastpage, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Visible, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTrennstrichVisibility__GivenFourDocPartsAndCurrentPageIsLastPageOfSecondDocPart__ReturnVisible()
        {
            // Arrange
            var givenDocument = new DocumentBuilder().WithNumDocParts(4)
                                        .WithNumPages(3, 4, 2, 1)
                                        .Build();

            // Skip(1).First() is the second part, which has four pages, so ElementAt(3) is its
            // last page, and two more parts still follow.
            var currentPage = givenDocument.DocumentParts.Skip(1).First().Pages.ElementAt(3);

            // Act
            var result = TrennstrichBehaviorHelper.GetTrennstrichVisibility(currentPage, givenDocument);

            // Assert
            Assert.AreEqual(System.Windows.Visibility.Visible, result);
        }
    }
}
