/*
 * Reads single values from INI files through the Windows GetPrivateProfileString API.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PeldeRel.Migration.CustomFieldMapper.Data
{
    /// <summary>
    /// Stateless wrapper; every call opens and reads the file again.
    /// </summary>
    public static class IniFileController
    {
        #region Fields

        /// <summary>
        /// GetPrivateProfileString writes at most nSize minus one characters plus a terminator, so
        /// longer values are truncated to 254 characters.
        /// </summary>
        private const int DefaultMaxBufferLength = 255;

        #endregion

        #region Methods

        #region Extern

        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        #endregion

        public static string Read(string filename, string section, string key, string defaultValue)
        {
            return Read(filename, section, key, defaultValue, DefaultMaxBufferLength);
        }

        public static string Read(string filename, string section, string key, string defaultValue, int maxLength)
        {
            var stringBuilder = new StringBuilder(maxLength);
            var length = GetPrivateProfileString(section, key, defaultValue, stringBuilder, stringBuilder.Capacity, filename);
            // A zero length means nothing was copied, which covers an empty value or a missing key
            // with an empty default; both come back as null, not an empty string.
            return length == 0 ? null : stringBuilder.ToString();
        }

        #endregion
    }
}
