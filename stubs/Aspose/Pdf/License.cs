// Stand-in for Aspose.Pdf.License: a licence object that is never applied (no licence file is read or accepted).
namespace Aspose.Pdf
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            throw new System.InvalidOperationException("Aspose.Pdf licence not accepted (stand-in).");
        }
    }
}
