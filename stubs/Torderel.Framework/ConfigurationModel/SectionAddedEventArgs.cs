// Stand-in for the vendor framework: the configuration context a section was added in.
namespace Torderel.Framework.ConfigurationModel
{
    using System;

    public class SectionAddedEventArgs : EventArgs
    {
        public SectionAddedEventArgs(IConfigurationContext configurationContext)
        {
            this.ConfigurationContext = configurationContext;
        }

        public IConfigurationContext ConfigurationContext { get; }
    }
}
