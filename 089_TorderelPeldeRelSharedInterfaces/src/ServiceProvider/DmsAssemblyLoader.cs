/*
 * Loads an assembly by name: from the given folder (name.dll there) when one is given and holds it, else through
 * the normal probing of the application.
 */
using System.IO;
using System.Reflection;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsAssemblyLoader
    {
        public static Assembly LoadAssembly(string assemblyName, string location)
        {
            if (!string.IsNullOrEmpty(location))
            {
                string simpleName = new AssemblyName(assemblyName).Name;
                string file = Path.Combine(location, simpleName + ".dll");
                if (File.Exists(file))
                {
                    return Assembly.LoadFrom(file);
                }
            }

            return Assembly.Load(assemblyName);
        }
    }
}
