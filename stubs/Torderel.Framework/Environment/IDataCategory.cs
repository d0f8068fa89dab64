// Stand-in for the vendor framework's data category of a component ("DATA", ...): its directories.
namespace Torderel.Framework.Environment
{
    using System.Collections.Generic;

    public interface IDataCategory
    {
        string Name { get; }

        IDataDirectory GetActiveDirectory();

        IEnumerable<IDataDirectory> GetAvailableDirectories();
    }
}
