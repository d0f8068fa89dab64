// Stand-in for the vendor's Aspose licence helper: it has no licence to hand over, so the licence objects stay unlicensed.
namespace TORDEREL.Tools.AsposeLicense
{
    public static class Aspose_SetLicense
    {
        public static bool setAsposeLicense(Aspose.Email.License license) => false;
        public static bool setAsposeLicense(Aspose.Words.License license) => false;
        public static bool setAsposeLicense(Aspose.Slides.License license) => false;
        public static bool setAsposeLicense(Aspose.Cells.License license) => false;
        public static bool setAsposeLicense(Aspose.Pdf.License license) => false;
    }
}
