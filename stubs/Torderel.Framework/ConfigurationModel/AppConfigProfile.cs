// Stand-in for the framework's app.config profile: registers the services the program's app.config names
// (appSettings "Service:<type registered as>" = "<implementing type>", both assembly-qualified).
using System;
using System.Linq;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ConfigurationModel
{
    public class AppConfigProfile : IConfigurationProfile
    {
        public const string SettingPrefix = "Service:";

        public void AddServices(WorkItem rootWorkItem)
        {
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            foreach (var key in settings.AllKeys.Where(k => k.StartsWith(SettingPrefix)))
            {
                var registerAs = Type.GetType(key.Substring(SettingPrefix.Length), true);
                rootWorkItem.Services.AddNew(Type.GetType(settings[key], true), registerAs);
            }
        }
    }
}
