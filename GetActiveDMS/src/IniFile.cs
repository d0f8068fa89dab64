/*
 * Holds one settings-file path and writes section/key values into it through the Win32
 * profile-string API; a missing file would be created by a write, so callers check existence
 * first.
 */
using System.Runtime.InteropServices;

namespace GetActiveDMS {
    public class IniFile {
        private readonly string _path;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public IniFile(string iniPath) {
            _path = iniPath;
        }

        public bool FileExists() {
            return System.IO.File.Exists(_path);
        }

        public void WriteSetting(string section, string key, string value) {
            WritePrivateProfileString(section, key, value, _path);
        }
    }
}
