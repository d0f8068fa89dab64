// Stand-in for the vendor's config DB: a key of a component's settings, its sub-keys and entries.
namespace Torderel.ConfigDB
{
    using System.Collections.Generic;

    public interface IConfigKey
    {
        string Name { get; }

        /// <summary>The sub-key of that name, or null.</summary>
        IConfigKey GetKey(string name);

        IEnumerable<IConfigKey> GetKeys();

        /// <summary>The entry of that name, or null.</summary>
        IConfigEntry GetEntry(string name);
    }
}
