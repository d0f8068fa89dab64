// Stand-in for the vendor framework's configuration profiles: the common part. The configuration is an app.config-like
// XML document; its appSettings give
//   "Service:<type registered as>" = "<implementing type>" (assembly-qualified): services built at start,
//   "PlugIns" = "key1;key2": plug-in keys loaded at start (see PlugInConfiguration),
// and its "context" elements (<context key="K">...</context>, under any element) hold the configuration objects of
// context K, one element per object, named as the object's class (read by IConfigurationManager.Read<T>).
// In an app.config they go in a section declared as <section name="torderel.configuration"
// type="System.Configuration.IgnoreSectionHandler" />.
namespace Torderel.Framework.ConfigurationModel
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;

    public abstract class XmlConfigProfile : IConfigurationManagerProfile
    {
        public const string SettingPrefix = "Service:";

        public const string PlugInsSetting = "PlugIns";

        public abstract string Location { get; }

        public abstract XDocument LoadConfiguration();

        public virtual void AddServices(WorkItem rootWorkItem)
        {
            var document = this.LoadConfiguration();
            var settings = document?.Root?.Element("appSettings")?.Elements("add").ToList();
            if (settings == null)
            {
                return;
            }

            foreach (var setting in settings.Where(s => ((string)s.Attribute("key") ?? string.Empty).StartsWith(SettingPrefix, StringComparison.Ordinal)))
            {
                var registerAs = Type.GetType(((string)setting.Attribute("key")).Substring(SettingPrefix.Length), true);
                rootWorkItem.Services.AddNew(Type.GetType((string)setting.Attribute("value"), true), registerAs);
            }

            var plugIns = (string)settings.FirstOrDefault(s => (string)s.Attribute("key") == PlugInsSetting)?.Attribute("value");
            if (!string.IsNullOrEmpty(plugIns))
            {
                var manager = rootWorkItem.Services.Get<IPlugInManager>(true);
                foreach (var key in plugIns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    manager.LoadPlugIn(key.Trim());
                }
            }
        }
    }
}
