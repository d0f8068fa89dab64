/*
 * Builds an IDocument for tests whose parts and pages are Moq mocks; set the part count and the
 * page count of each part through the fluent methods, then call Build.
 */
namespace Torderel.DocumentViewer.Controls.Test
{
    using System.Collections.Generic;
    using Torderel.DocumentViewer.Contracts.Interfaces;
    using Torderel.DocumentViewer.Model;
    using Moq;

    public class DocumentBuilder
    {
        private int _numDocParts;
        private int[] _numPagesArray;

        public DocumentBuilder WithNumDocParts(int numDocParts)
        {
            this._numDocParts = numDocParts;
            return this;
        }

        public DocumentBuilder WithNumPages(params int[] numPages)
        {
            this._numPagesArray = numPages;
            return this;
        }

        public IDocument Build()
        {
            var docParts = new List<IDocumentPart>();

            // WithNumPages must give at least as many entries as there are parts; e.g. 2 parts
            // with {3,1} give pages 0,1,2 and 0.
            for (int i = 0; i < _numDocParts; i++)
            {
                var pages = new List<IPage>();
                for (int j = 0; j < _numPagesArray[i]; j++)
                {
                    var pageMock = new Mock<IPage>();
                    // Copied so each lambda keeps its own index; capturing j itself would make
                    // every page return the loop's final value.
                    var j1 = j;
                    pageMock.Setup(_ => _.PageIndex).Returns(() => j1);
                    pages.Add(pageMock.Object);
                }

                var dpMock = new Mock<IDocumentPart>();
                dpMock.Setup(_ => _.Pages).Returns(() => pages);
                docParts.Add(dpMock.Object);
            }

            return new DocumentBase
            {
                DocumentParts = docParts
            };
        }
    }
}
