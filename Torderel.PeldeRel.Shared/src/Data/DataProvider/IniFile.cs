/*
 * Reads one value from an INI file through the Win32 GetPrivateProfileString call, copying at most
 * maxLength characters and returning null when nothing was copied.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    static internal class IniFile
    {
        public static string? Read(string filename, string section, string key, string defaultValue, int maxLength)
        {
            var stringBuilder = new System.Text.StringBuilder(maxLength);
            var value = NativeMethods.GetPrivateProfileString(
              section, key, defaultValue, stringBuilder,
             stringBuilder.Capacity, filename);

            // The call returns the number of characters copied, so a key holding an empty value,
            // or a missing key with an empty default, gives zero and the method returns null.
            if (value == 0)
            {
                return null;
            }
            return stringBuilder.ToString();
        }

        private static class NativeMethods
        {
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
            public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        }

    }
}
