// Stand-in for the vendor framework's embedded configuration profile: the configuration is an XML resource of an
// assembly (see XmlConfigProfile).
namespace Torderel.Framework.ConfigurationModel
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using Torderel.Framework.Diagnostics;

    public class ResourceStreamXmlConfigProfile : XmlConfigProfile
    {
        public ResourceStreamXmlConfigProfile(string resourceName, string assemblyName, string assemblyCodeBase)
        {
            this.ResourceName = resourceName;
            this.AssemblyName = assemblyName;
            this.AssemblyCodeBase = assemblyCodeBase;
        }

        public string ResourceName { get; }

        public string AssemblyName { get; }

        public string AssemblyCodeBase { get; }

        public override string Location => null;

        public override XDocument LoadConfiguration()
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => (a.GetName().Name == this.AssemblyName || a.FullName == this.AssemblyName))
                ?? (string.IsNullOrEmpty(this.AssemblyCodeBase) ? Assembly.Load(this.AssemblyName) : Assembly.LoadFrom(new Uri(this.AssemblyCodeBase).LocalPath));
            using (var stream = assembly.GetManifestResourceStream(this.ResourceName))
            {
                if (stream == null)
                {
                    throw new FrameworkException("The assembly " + this.AssemblyName + " holds no resource " + this.ResourceName + ".");
                }

                return XDocument.Load(stream);
            }
        }
    }
}
