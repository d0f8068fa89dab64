// Stand-in for the framework's configuration manager.
using System.Collections.Generic;

namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationManager
    {
        IEnumerable<IConfigurationContext> ConfigurationContexts { get; }

        /// <summary>The context of a key: its section in the application's configuration file.</summary>
        IConfigurationContext GetConfigurationContext(string key);

        /// <summary>Reads the context's section as a T (the section holds one T element, XML-serialized).</summary>
        T Read<T>(IConfigurationContext context);
    }
}
