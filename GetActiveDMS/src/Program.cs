/*
 * Probes two HKEY_CLASSES_ROOT keys in fixed order, so TORDEREL wins when both exist, writes the
 * found code to OUTPUT and INPUT, flushes, and returns that code; 99 when neither key exists.
 */
using Microsoft.Win32;

namespace GetActiveDMS {
    class Program {
        static int Main(string[] args) {
            IniFile ini = new IniFile(args[0]);;

            // Returning before any write keeps the profile API from creating the missing file.
            if (!ini.FileExists()) {
                return -1;
            }

            // ist PELDEREL aktiv ?
            RegistryKey rk_torderel = Registry.ClassesRoot.OpenSubKey(
                @"ODMA32\PELDEREL\ACTIVE"
            , RegistryKeyPermissionCheck.ReadSubTree);

            if (rk_torderel != null) {
                ini.WriteSetting("OUTPUT", "DMSKennung", "3");
                ini.WriteSetting("INPUT", "DMSKennung", "3");
                // Null section, key and value make the profile API flush its cached writes to
                // disk.
                ini.WriteSetting(null, null, null);
                return 3;
            }

            // ist Docuware aktiv ?
            RegistryKey rk_docuware = Registry.ClassesRoot.OpenSubKey(
                 @"ODMA32\PCD\DEFAULT"
                 , RegistryKeyPermissionCheck.ReadSubTree);

            if (rk_docuware != null) {
                ini.WriteSetting("OUTPUT", "DMSKennung", "1");
                ini.WriteSetting("INPUT", "DMSKennung", "1");
                ini.WriteSetting(null, null, null);
                return 1;
            } else {
                ini.WriteSetting("OUTPUT", "DMSKennung", "99");
                ini.WriteSetting("INPUT", "DMSKennung", "99");
                ini.WriteSetting(null, null, null);
                return 99;
            }
        }
    }
}
