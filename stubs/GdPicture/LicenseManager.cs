// Stand-in for GdPicture.NET's licence manager: no key is valid here, so RegisterKEY rejects every key.
namespace TorderelGdPicture
{
    public class LicenseManager
    {
        public bool RegisterKEY(string key)
        {
            System.Diagnostics.Trace.TraceWarning("GdPicture: licence key \"{0}\" rejected.", key);
            return false;
        }
    }
}
