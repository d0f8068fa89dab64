// Stand-in for Aspose.Cells.License: a licence object that is never applied (no licence file is read or accepted).
namespace Aspose.Cells
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            throw new System.InvalidOperationException("Aspose.Cells licence not accepted (stand-in).");
        }
    }
}
