// Stand-in for the vendor's config DB: where directories are searched (the stand-in keeps one list).
namespace Torderel.ConfigDB
{
    public enum AvailableDirectorySearchRange
    {
        ConfigsAndBackendDirectory,
        All,
    }
}
