// Stand-in for the framework's configuration manager: the application's configuration file is its one context.
using System;
using System.Collections.Generic;

namespace Torderel.Framework.ConfigurationModel
{
    public class ConfigurationManager : IConfigurationManager
    {
        public IEnumerable<IConfigurationContext> ConfigurationContexts { get; } = new List<IConfigurationContext>
        {
            new ConfigurationContext(AppDomain.CurrentDomain.FriendlyName, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
        };
    }
}
