// Stand-in for GdPicture's licence manager. No key is valid here (the code's placeholder key least of all), so the
// toolkit stays unlicensed and every imaging and PDF call is refused with GdPictureStatus.InvalidLicense.
using System.Diagnostics;

namespace TorderelGdPicture
{
    public class LicenseManager
    {
        public static bool IsLicensed { get; private set; }

        public bool RegisterKEY(string key)
        {
            Trace.TraceWarning("GdPicture: licence key \"{0}\" rejected; imaging and PDF functions stay locked.", key);
            return IsLicensed;
        }

        internal static GdPictureStatus Refuse(string function)
        {
            Trace.TraceWarning("GdPicture: {0} refused, no valid licence registered.", function);
            return GdPictureStatus.InvalidLicense;
        }
    }
}
