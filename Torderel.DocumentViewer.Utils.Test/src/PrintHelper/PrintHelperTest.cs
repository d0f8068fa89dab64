/*
 * Checks PrintHelper.CanPrint over a list of document parts. DtaSepa, Xps and Unknown parts on
 * their own make it false, and a Pdf part makes it true. A Pdf part stays printable when a DtaSepa
 * part sits beside it. Each test fills the shared list through the helpers, then runs one
 * verification against the whole list.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Utils.Test.PrintHelper
{
    [TestClass]
    public class PrintHelperTest
    {
        #region Fields

        private IList<IDocumentPart> _docParts;

        #endregion

        #region Test Initialization

        [TestInitialize]
        public void Setup()
        {
            // A new list for each test keeps parts added by one test from reaching the next.
            _docParts = new List<IDocumentPart>();
        }

        #endregion

        #region Methods

        private void CreateAndAddDtaSepaDocumentPart()
        {
            CreateAndAddDocumentPart(FileType.Dta, true);
        }

        /// <summary>
        /// One FileDefinition carries both the type and the DtaSepa flag; the same instance feeds
        /// the document and is set again on the part, so both report identical values.
        /// </summary>
        private void CreateAndAddDocumentPart(FileType filetype, bool isDtaSepa = false)
        {
            var fileDefinition = new FileDefinition
                                     {
                                         IsDtaSepa = isDtaSepa,
                                         FileType = filetype
                                     };
            var document = new DocumentBase(fileDefinition);

            var documentPart = new DocumentPartBase(document) { FileDefinition = fileDefinition };

            _docParts.Add(documentPart);
        }

        private void VerifyDocumentIsNotPrintable()
        {
            VerifyPrintability(Assert.IsFalse);
        }

        private void VerifyDocumentIsPrintable()
        {
            VerifyPrintability(Assert.IsTrue);
        }

        /// <summary>
        /// Takes Assert.IsTrue or Assert.IsFalse as the delegate, so the two Verify helpers differ
        /// only in the result they expect from CanPrint.
        /// </summary>
        private void VerifyPrintability(System.Action<bool> verification)
        {
            bool printable = Utils.PrintHelper.CanPrint(_docParts);

            verification(printable);
        }

        #endregion

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CanPrint__GivenDtaSepaDocumentPart__ReturnsFalse()
        {
            CreateAndAddDtaSepaDocumentPart();
            VerifyDocumentIsNotPrintable();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CanPrint__GivenXpsDocumentPart__ReturnsFalse()
        {
            CreateAndAddDocumentPart(FileType.Xps);
            VerifyDocumentIsNotPrintable();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CanPrint__GivenUnknownFiletype__ReturnsFalse()
        {
            CreateAndAddDocumentPart(FileType.Unknown);
            VerifyDocumentIsNotPrintable();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CanPrint__GivenPdfDocumentPart__ReturnsTrue()
        {
            CreateAndAddDocumentPart(FileType.Pdf);
            VerifyDocumentIsPrintable();
        }

        /// <summary>
        /// Printability is judged over the list, not per part: one Pdf part is enough for true even
        /// though the DtaSepa part alone gives false.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CanPrint__GivenPdfDocumentPart__And__GivenDtaSepaDocumentPart__ReturnsTrue()
        {
            CreateAndAddDocumentPart(FileType.Pdf);
            CreateAndAddDtaSepaDocumentPart();
            VerifyDocumentIsPrintable();
        }
    }
}
