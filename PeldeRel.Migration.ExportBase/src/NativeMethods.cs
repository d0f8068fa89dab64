/*
 * Declares the Win32 GetPrivateProfileString import with Unicode marshalling; it fills the
 * caller's StringBuilder and returns the number of characters copied.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PeldeRel.Migration.ExportBase
{
    static class NativeMethods
    {
        [DllImport(dllName: "kernel32.dll", CharSet=CharSet.Unicode)]
        internal static extern uint GetPrivateProfileString(string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);
    }
}
