// Stand-in for Aspose.Slides.License: a licence object that is never applied (no licence file is read or accepted).
namespace Aspose.Slides
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            throw new System.InvalidOperationException("Aspose.Slides licence not accepted (stand-in).");
        }
    }
}
