// Stand-in for the vendor framework's Win32 window helpers: SetForegroundWindow through user32 on Windows; elsewhere
// there is no such call and the window stays where it is (false).
namespace Torderel.Framework.Interop.WinApi.WindowsMgt
{
    using System;
    using System.Runtime.InteropServices;

    public static class Windowing
    {
        public static bool SetForegroundWindow(IntPtr windowHandle)
        {
            if (System.Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            return NativeSetForegroundWindow(windowHandle);
        }

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr windowHandle);
    }
}
