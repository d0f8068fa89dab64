// Stand-in for the framework's configuration manager.
using System.Collections.Generic;

namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationManager
    {
        IEnumerable<IConfigurationContext> ConfigurationContexts { get; }
    }
}
