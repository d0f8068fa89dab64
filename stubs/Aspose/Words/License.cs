// Stand-in for Aspose.Words.License: a licence object that is never applied (no licence file is read or accepted).
namespace Aspose.Words
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            throw new System.InvalidOperationException("Aspose.Words licence not accepted (stand-in).");
        }
    }
}
