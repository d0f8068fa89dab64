/*
 * Applies licences to the Aspose Email, Cells, Slides, Words and PDF libraries once per process. A
 * lazily created singleton exposes SetupLicence, which calls each setup method in turn. Each
 * licence object is kept in a static field whose null check makes later calls skip the libraries
 * already handled.
 */
using TORDEREL.Tools.AsposeLicense;

namespace Torderel.DocumentViewer.ConverterService.Licences
{
    public class AsposeLicence : IAsposeLicence
    {
        private static readonly object LockObject = new object();
        private static IAsposeLicence _instance;
        private static Aspose.Email.License _networkLicense;
        private static Aspose.Words.License _wordLicense;
        private static Aspose.Slides.License _slideLicense;
        private static Aspose.Cells.License _cellLicense;
        private static Aspose.Pdf.License _pdfLicense;
        
        public static IAsposeLicence Instance
        {
            get
            {
                // The lock makes concurrent first reads create a single instance; the internal
                // setter lets another IAsposeLicence be placed there instead.
                lock (LockObject)
                {
                    return _instance ?? (_instance = new AsposeLicence());
                }
            }
            internal set => _instance = value;
        }
    
        public void SetupLicence()
        {
            SetupNetworkLicense();
            SetupCellLicense();
            SetupSlidesLicense();
            SetupWordLicense();
            SetupPdfLicense();
        }

        private static void SetupNetworkLicense()
        {
            // A field that is already set means this library was handled, so repeated SetupLicence
            // calls do no further work for it.
            if(_networkLicense != null) return;
            _networkLicense = new Aspose.Email.License();
            Aspose_SetLicense.setAsposeLicense(_networkLicense);
        }
        
        private static void SetupWordLicense()
        {
            if(_wordLicense != null) return;
            _wordLicense = new Aspose.Words.License();
            Aspose_SetLicense.setAsposeLicense(_wordLicense);
        }
        
        private static void SetupSlidesLicense()
        {
            if(_slideLicense != null) return;
            _slideLicense = new Aspose.Slides.License();
            Aspose_SetLicense.setAsposeLicense(_slideLicense);
        }

        private static void SetupCellLicense()
        {
            if(_cellLicense != null) return;
            _cellLicense = new Aspose.Cells.License();
            Aspose_SetLicense.setAsposeLicense(_cellLicense);
        }
        
        private static void SetupPdfLicense()
        {
            if(_pdfLicense != null) return;
            _pdfLicense = new Aspose.Pdf.License();
            Aspose_SetLicense.setAsposeLicense(_pdfLicense);
        }
    }
}
