/*
 * Registers every GdPicture key in LicenseKeys with the license manager. Any stops at the first
 * key that RegisterKEY rejects, and Setup then throws InvalidOperationException, leaving the later
 * keys unregistered.
 */
using System;
using System.Linq;

namespace Torderel.DocumentViewer.ConverterService.Licences
{
  internal static class GdPictureLicense
  {
    private static readonly string[] LicenseKeys =
    {
      "YOUR-GDPICTURE-LICENSE-KEY",
    };

    public static void Setup()
    {
      var licenseManager = new TorderelGdPicture.LicenseManager();
      if (LicenseKeys.Any(key => !licenseManager.RegisterKEY(key)))
      {
        throw new System.InvalidOperationException($"Invalid GdPicture license");
      }
    }

  }
}
