// Stand-in for the vendor framework's configuration manager: configuration objects of contexts.
namespace Torderel.Framework.ConfigurationModel
{
    using System.Collections.Generic;

    public interface IConfigurationManager
    {
        IEnumerable<IConfigurationContext> ConfigurationContexts { get; }

        IConfigurationContext GetConfigurationContext(string key);

        /// <summary>The configuration object of type T in the context; throws where there is none.</summary>
        T Read<T>(IConfigurationContext context);

        /// <summary>The configuration object of type T in the program's configuration; throws where there is none.</summary>
        T Read<T>();

        bool TryRead<T>(out T configuration, IConfigurationContext context);

        bool TryRead<T>(out T configuration, string elementName, IConfigurationContext context);

        bool TryRead<T>(out T configuration, string contextKey);
    }
}
