/*
 * Makes a native mask modal to the process that opened it: the calling process's main window is disabled while the
 * mask (by its top-level window) is open, and enabled again when ResetSetModal is called for that mask.
 */
namespace Torderel.PeldeRel.Shared.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    internal static class DmsUiHelperService
    {
        private static readonly Dictionary<IntPtr, IntPtr> DisabledCallerWindows = new Dictionary<IntPtr, IntPtr>();

        public static bool TrySetModal(IntPtr topLevelHwnd, int processId)
        {
            if (topLevelHwnd == IntPtr.Zero || processId <= 0)
            {
                return false;
            }

            IntPtr callerWindow;
            try
            {
                callerWindow = Process.GetProcessById(processId).MainWindowHandle;
            }
            catch (ArgumentException)
            {
                return false;
            }

            if (callerWindow == IntPtr.Zero || callerWindow == topLevelHwnd)
            {
                return false;
            }

            WinApi.EnableWindow(callerWindow, false);
            lock (DisabledCallerWindows)
            {
                DisabledCallerWindows[topLevelHwnd] = callerWindow;
            }

            return true;
        }

        public static void ResetSetModal(IntPtr topLevelHwnd)
        {
            IntPtr callerWindow;
            lock (DisabledCallerWindows)
            {
                if (!DisabledCallerWindows.TryGetValue(topLevelHwnd, out callerWindow))
                {
                    return;
                }

                DisabledCallerWindows.Remove(topLevelHwnd);
            }

            WinApi.EnableWindow(callerWindow, true);
        }
    }
}
