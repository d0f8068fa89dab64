/*
 * Registers the licence key with the given LicenseManager and reports whether registration
 * succeeded.
 */
using TorderelGdPicture;

namespace PeldeRel.Imaging.ImageProcessing;

public static class ImagingLicenseManager
{
    public static bool SetKeys(LicenseManager licenseManager)
    {
        return licenseManager.RegisterKEY("LICENSE-KEY-PLACEHOLDER");
    }
}
