// Stands in for Windows' regsvr32.exe. Instead of loading the DLL and calling its
// DllRegisterServer/DllUnregisterServer, it records the registration in the registry under
// HKLM\SOFTWARE\RegSvr32 (value name: the DLL's full path, value: the time of registration);
// /u removes the record, /s is accepted (it shows no dialogs anyway). Exit codes as regsvr32's:
// 0 done, 1 bad arguments, 3 the DLL file cannot be found.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace RegSvr32
{
    internal static class Program
    {
        private const string RegistrationsKey = @"SOFTWARE\RegSvr32";

        private static int Main(string[] args)
        {
            // Options are "/" and one letter, so that Unix paths are not taken for options.
            var unregister = args.Any(a => string.Equals(a, "/u", StringComparison.OrdinalIgnoreCase));
            var files = args.Where(a => !(a.Length == 2 && a[0] == '/')).ToList();
            if (files.Count != 1)
            {
                Console.Error.WriteLine("regsvr32 [/u] [/s] <dll>");
                return 1;
            }

            var dll = Path.GetFullPath(files[0]);
            if (!File.Exists(dll))
            {
                Console.Error.WriteLine("regsvr32: " + dll + " not found");
                return 3;
            }

            using (var key = Registry.LocalMachine.CreateSubKey(RegistrationsKey))
            {
                if (unregister)
                {
                    key.DeleteValue(dll, false);
                }
                else
                {
                    key.SetValue(dll, DateTime.Now.ToString("s"));
                }
            }
            Console.WriteLine("regsvr32: " + (unregister ? "unregistered " : "registered ") + dll);
            return 0;
        }
    }
}
