// Stand-in for the vendor framework's configuration event data: the added context.
namespace Torderel.Framework.Events.ConfigurationModel
{
    using System;
    using Torderel.Framework.ConfigurationModel;

    public class ConfigurationContextEventArgs : EventArgs
    {
        public ConfigurationContextEventArgs(IConfigurationContext configurationContext)
        {
            this.ConfigurationContext = configurationContext;
        }

        public IConfigurationContext ConfigurationContext { get; }
    }
}
