// Stand-in for the framework's plug-in manager. The configuration names the assembly of each plug-in key
// (appSettings "PlugIn:<key>" = assembly name); the plug-in's types are those in the key's namespace. Activating a
// plug-in registers its [Service] classes in the root work item.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.PlugInModel
{
    public class PlugInManager : IPlugInManager
    {
        public const string SettingPrefix = "PlugIn:";

        private readonly WorkItem rootWorkItem;
        private readonly List<IPlugInInfo> plugIns = new List<IPlugInInfo>();

        public PlugInManager(WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem;
        }

        public ICollection<IPlugInInfo> PlugIns => plugIns;

        public void LoadPlugIn(string plugInName)
        {
            if (plugIns.Any(p => p.PlugInName == plugInName))
            {
                return;
            }
            var assemblyName = ConfigurationManager.AppSettings[SettingPrefix + plugInName];
            if (string.IsNullOrEmpty(assemblyName))
            {
                throw new InvalidOperationException($"The plug-in {plugInName} is not configured.");
            }
            plugIns.Add(new PlugInInfo(plugInName, Assembly.Load(assemblyName)));
        }

        public void ActivatePlugIns()
        {
            foreach (var plugIn in plugIns.OfType<PlugInInfo>().Where(p => !p.Activated))
            {
                plugIn.Activated = true;
                var pending = plugIn.PlugInAssembly.GetTypes()
                    .Where(t => t.Namespace != null && (t.Namespace == plugIn.PlugInName || t.Namespace.StartsWith(plugIn.PlugInName + ".")))
                    .Where(t => t.GetCustomAttribute<ServiceAttribute>() != null)
                    .ToList();
                // A service whose constructor dependencies are not registered yet waits for the others.
                while (pending.Count > 0)
                {
                    var ready = pending.FirstOrDefault(t => t.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First()
                        .GetParameters().All(p => rootWorkItem.Services.Get(p.ParameterType) != null)) ?? pending[0];
                    pending.Remove(ready);
                    var registerAs = ready.GetCustomAttribute<ServiceAttribute>().RegisterAs;
                    if (rootWorkItem.Services.Get(registerAs) == null)
                    {
                        rootWorkItem.Services.AddNew(ready, registerAs);
                    }
                }
            }
        }
    }
}
