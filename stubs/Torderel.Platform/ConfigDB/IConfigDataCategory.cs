// Stand-in for the vendor's config DB: a data category ("DATA") of a component and its registered directories.
namespace Torderel.ConfigDB
{
    using System.Collections.Generic;

    public interface IConfigDataCategory
    {
        string Name { get; }

        IEnumerable<IConfigDataDirectory> GetAvailableDirectories();

        /// <summary>The category's active directory, or null.</summary>
        IConfigAvailableDirectory GetActiveDirectory();
    }
}
