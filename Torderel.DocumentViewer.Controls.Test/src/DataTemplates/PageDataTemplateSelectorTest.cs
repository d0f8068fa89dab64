/*
 * Checks that PageDataTemplateSelector maps each page model type to the DataTemplate held in the
 * matching property. Setup assigns a separate DataTemplate instance to each property. Each test
 * passes a freshly built page to SelectTemplate through SubjectSelectsDataTemplateFor, and
 * VerifyThatReturnValueIs compares the result with the template expected for that page type.
 * ConvertingEnginePage and a plain object both expect the bitmap template, so that template is
 * also the fallback case.
 */
using System.Windows;
using Torderel.DocumentViewer.Controls.DataTemplates;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test.DataTemplates
{
    [TestClass]
    public class PageDataTemplateSelectorTest
    {
        private PageDataTemplateSelector _subject;

        private DataTemplate _bitmapPageDataTemplate;
        private DataTemplate _loadingPageDataTemplate;
        private DataTemplate _xpsPageDataTemplate;
        private DataTemplate _dtaSepaPageDataTemplate;
        private DataTemplate _unknownPagePageDataTemplate;

        private DataTemplate _returnedDataTemplate;

        /// <summary>
        /// Each stub property builds a new page on every read. The no-op delegate and the empty
        /// FileDefinition supply only what the constructor needs, since these tests vary only the
        /// page's type.
        /// </summary>
        static BitmapPage BitmapPageStub
        {
            get
            {
                return new BitmapPage(delegate { }, new FileDefinition(), 0);
            }
        }

        static XpsPage XpsPageStub
        {
            get
            {
                return new XpsPage(delegate { }, 0);
            }
        }

        static ConvertingEnginePage ConvertingEngingePageStub
        {
            get
            {
                // The arguments are empty, null, zero or no-op; only the resulting page type
                // matters to the test that uses it.
                return new ConvertingEnginePage(delegate { }, string.Empty, null, FileType.Bmp, 0, () => { });
            }
        }

        static LoadingPage LoadingPageStub
        {
            get
            {
                return new LoadingPage();
            }
        }

        static UnknownPage UnknownPageStub
        {
            get
            {
                return new UnknownPage(new FileDefinition());
            }
        }

        static DtaSepaPage DtaSepaPageStub
        {
            get
            {
                return new DtaSepaPage(new FileDefinition());
            }
        }

        [TestInitialize]
        public void Setup()
        {
            // Five distinct instances, one per property, so the equality check shows which
            // property the selector returned; reusing one instance would let a wrong choice pass.
            _bitmapPageDataTemplate = new DataTemplate();
            _loadingPageDataTemplate = new DataTemplate();
            _xpsPageDataTemplate = new DataTemplate();
            _dtaSepaPageDataTemplate = new DataTemplate();
            _unknownPagePageDataTemplate = new DataTemplate();

            _subject = new PageDataTemplateSelector
                           {
                               BitmapPageDataTemplate = _bitmapPageDataTemplate,
                               XpsPageDataTemplate = _xpsPageDataTemplate,
                               LoadingPageDataTemplate = _loadingPageDataTemplate,
                               DtaSepaPageDataTemplate = _dtaSepaPageDataTemplate,
                               UnknownPagePageDataTemplate = _unknownPagePageDataTemplate
                           };
        }

        private void SubjectSelectsDataTemplateFor(object givenPage)
        {
            // The container is null, so the selector is expected to decide from the item alone.
            _returnedDataTemplate = _subject.SelectTemplate(givenPage, null);
        }

        private void VerifyThatReturnValueIs(DataTemplate expectedDataTemplate)
        {
            Assert.AreEqual(expectedDataTemplate, _returnedDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_BitmapPage__Then_BitmapDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(BitmapPageStub);
            VerifyThatReturnValueIs(_bitmapPageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_XpsPage__Then_XpsDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(XpsPageStub);
            VerifyThatReturnValueIs(_xpsPageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_LoadingPage__Then_LoadingDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(LoadingPageStub);
            VerifyThatReturnValueIs(_loadingPageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_UnknownPage__Then_ExternalViewerDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(UnknownPageStub);
            VerifyThatReturnValueIs(_unknownPagePageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_DtaSepaPage__Then_ExternalViewerDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(DtaSepaPageStub);
            VerifyThatReturnValueIs(_dtaSepaPageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_ConvertingPage__Then_BitmapDataTemplate_Is_Returned()
        {
            SubjectSelectsDataTemplateFor(ConvertingEngingePageStub);
            // A ConvertingEnginePage is shown with the bitmap template, because the selector has
            // no template property of its own for converting pages.
            VerifyThatReturnValueIs(_bitmapPageDataTemplate);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Given_ArbitraryObject__Then_BitmapPage_Is_Returned()
        {
            // A plain object that matches none of the page types is expected to get the bitmap
            // template instead of null.
            SubjectSelectsDataTemplateFor(new object());
            VerifyThatReturnValueIs(_bitmapPageDataTemplate);
        }
    }
}
