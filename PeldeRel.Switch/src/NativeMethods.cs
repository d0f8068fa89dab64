/*
 * The printer calls of the switch programs: whether a printer exists (the Windows spooler) and
 * installing or removing the PDF post-processing printer through the vendor's native installer
 * DVBSPPPrinter.dll, which answers 1 on success.
 */
using System;
using System.Runtime.InteropServices;

namespace PeldeRel.Switch
{
    public static class NativeMethods
    {
        public static bool ExistsPrinter(string printerName)
        {
            if (!OpenPrinter(printerName, out var handle, IntPtr.Zero))
            {
                return false;
            }
            ClosePrinter(handle);
            return true;
        }

        /// <summary>Installs the printer described in the [INPUT] section of the setup file.</summary>
        [DllImport("DVBSPPPrinter.dll", CharSet = CharSet.Ansi)]
        public static extern int DVBSInstallPPPrinter(string setupIniPath);

        /// <summary>Removes every printer installed for the component key and version.</summary>
        [DllImport("DVBSPPPrinter.dll", CharSet = CharSet.Ansi)]
        public static extern int DVBSDeinstallPPPrinters(string componentKey, string version);

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);
    }
}
