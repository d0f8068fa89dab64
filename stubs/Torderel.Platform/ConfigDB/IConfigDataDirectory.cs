// Stand-in for the vendor's config DB: a registered data directory of a component's data category.
namespace Torderel.ConfigDB
{
    public interface IConfigDataDirectory
    {
        /// <summary>The directory's path as registered (drive or UNC form).</summary>
        string PathDnc { get; }

        string Path { get; }

        string Id { get; }

        /// <summary>Whether the directory can be reached from this machine.</summary>
        bool IsAvailable();
    }
}
