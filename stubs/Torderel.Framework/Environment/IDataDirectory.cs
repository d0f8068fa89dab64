// Stand-in for the vendor framework's data directory of a component's data category.
namespace Torderel.Framework.Environment
{
    public interface IDataDirectory
    {
        string Path { get; }
    }
}
