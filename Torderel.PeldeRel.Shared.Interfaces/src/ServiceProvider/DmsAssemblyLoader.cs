/*
 * Loads an assembly by name: from the given folder (name.dll there) when one is given and holds it, else through
 * the normal probing of the application. The suite's own parts (Torderel.PeldeRel.*) are built into one library:
 * a part's assembly name that is found nowhere else is that library.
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

            try
            {
                return Assembly.Load(assemblyName);
            }
            catch (FileNotFoundException)
            {
                if (new AssemblyName(assemblyName).Name.StartsWith("Torderel.PeldeRel.", System.StringComparison.OrdinalIgnoreCase))
                {
                    return typeof(DmsAssemblyLoader).Assembly;
                }

                throw;
            }
        }
    }
}
