// Stand-in for Aspose.Email.License: a licence object that is never applied (no licence file is read or accepted).
namespace Aspose.Email
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            throw new System.InvalidOperationException("Aspose.Email licence not accepted (stand-in).");
        }
    }
}
