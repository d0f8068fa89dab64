// Stand-in for the vendor's config DB client. Reads the inventory from an XML file named by the appSetting or
// environment variable "Torderel.ConfigDB.File" (default: ConfigDB.xml beside the program):
//   <configDB><machine name="HOST" roles="DMSServer,Dms" /><product id="K0000264" productVersion="1.0" /></configDB>
// A machine not in the file has no roles; with no file there is no config DB (ConfigDB is null).
namespace Torderel.ConfigDB
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.ConfigDB.CentralConfiguration;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IConfigDBManager))]
    public class ConfigDBManager : IConfigDBManager
    {
        public IConfigDB ConfigDB
        {
            get
            {
                var file = System.Configuration.ConfigurationManager.AppSettings["Torderel.ConfigDB.File"] ?? System.Environment.GetEnvironmentVariable("Torderel.ConfigDB.File");
                file = string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigDB.xml") : file;
                return File.Exists(file) ? new XmlConfigDB(XElement.Load(file)) : null;
            }
        }

        private sealed class XmlConfigDB : IConfigDB, IConfigDBBase, ICentralConfiguration, IConfigInventory
        {
            private readonly List<Machine> machines;

            private readonly XElement root;

            public XmlConfigDB(XElement root)
            {
                this.root = root;
                this.machines = root.Elements("machine").Select(m => new Machine((string)m.Attribute("name"), (string)m.Attribute("roles"))).ToList();
            }

            public IConfigInventory Inventory => this;

            public object GetComponent(string componentId) =>
                this.root.Elements("product").Where(p => (string)p.Attribute("id") == componentId).Select(p => new Product((string)p.Attribute("productVersion"))).FirstOrDefault();

            public ICentralConfiguration GetCentralConfiguration() => this;

            public IConfigInventoryMachineConfigurationCentral GetCurrentMachineConfiguration() =>
                this.machines.FirstOrDefault(m => string.Equals(m.MachineName, System.Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                ?? new Machine(System.Environment.MachineName, null);

            public IEnumerable<IConfigInventoryMachineConfigurationCentral> GetMachines(ConfigInventoryMachineRole role) =>
                this.machines.Where(m => m.IsInRole(role)).ToList();
        }

        private sealed class Product : IConfigProduct
        {
            public Product(string productVersion) => this.ProductVersion = productVersion;

            public string ProductVersion { get; }
        }

        private sealed class Machine : IConfigInventoryMachineConfigurationCentral
        {
            private readonly HashSet<ConfigInventoryMachineRole> roles = new HashSet<ConfigInventoryMachineRole>();

            public Machine(string name, string roles)
            {
                this.MachineName = name;
                foreach (var role in (roles ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    this.roles.Add((ConfigInventoryMachineRole)Enum.Parse(typeof(ConfigInventoryMachineRole), role, true));
                }
            }

            public string MachineName { get; }

            public bool IsInRole(ConfigInventoryMachineRole role) => this.roles.Contains(role);
        }
    }
}
