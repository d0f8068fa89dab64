/*
 * Checks that inserting a document part into a document places it at the requested index. It also
 * checks that a part inserted this way passes its own property changes on as PropertyChanged on
 * the document. Each part is built with the document as its constructor argument before it is
 * added to DocumentParts.
 */
namespace Torderel.DocumentViewer.Model.Test
{
    using System.Collections.Generic;
    using System.Linq;

    using Torderel.DocumentViewer.Contracts.Interfaces;
    using Torderel.DocumentViewer.Model;

    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The DocumentBaseTest type.
    /// </summary>
    [TestClass]
    public class DocumentBaseTest
    {
        /// <summary>
        /// The Insert_DocumentPart_Into_DocumentPart_List test.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Insert_DocumentPart_Into_DocumentPart_List()
        {
            // preparation
            var document = new DocumentBase();
            // Three distinct parts, all built against the same document they are then added to.
            var documentPart = new List<IDocumentPart>
                                   {
                                       new DocumentPartBase(document), new DocumentPartBase(document), new DocumentPartBase(document)
                                   };
            // The collection copies the list, so documentPart still shows the order from before
            // the insertion.
            document.DocumentParts = new System.Collections.ObjectModel.ObservableCollection<IDocumentPart>(documentPart);

            // execute
            var newDocumentPart = new DocumentPartBase(document);
            // Inserting at index 1 into [p0, p1, p2] should give [p0, new, p1, p2].
            document.InsertDocumentPart(1, newDocumentPart);

            // verify
            Assert.AreEqual(documentPart.First(), document.DocumentParts.First());
            Assert.AreEqual(newDocumentPart, document.DocumentParts.ToList()[1]);
            // CollectionAssert compares element by element in order, so originals p1 and p2 must
            // now sit at positions 2 and 3.
            CollectionAssert.AreEqual(documentPart.Skip(1).ToList(), document.DocumentParts.Skip(2).ToList());
        }

        /// <summary>
        /// The Inserted_DocumentParts_Have_EventHandler_Attached test.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Inserted_DocumentParts_Have_EventHandler_Attached()
        {
            // preparation
            var document = new DocumentBase();
            var documentPart = new List<IDocumentPart> { new DocumentPartBase(document) };
            document.DocumentParts = new System.Collections.ObjectModel.ObservableCollection<IDocumentPart>(documentPart);
            // The recorder listens on the document, not on the part, so only notifications the
            // document raises itself are captured.
            var eventHandler = new EventHandler();
            document.PropertyChanged += eventHandler.Execute;

            // execute
            var newDocumentPart = new DocumentPartBase(document);
            document.InsertDocumentPart(0, newDocumentPart);
            // Pages is changed only after the insertion, so an entry named Pages on the document
            // shows that the insertion wired the part's change events through to the document.
            newDocumentPart.Pages = new System.Collections.ObjectModel.ObservableCollection<IPage>();

            // verify
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(newDocumentPart.Pages)));
        }
    }
}
