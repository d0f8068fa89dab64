// Stand-in for the vendor's config DB: which directories are visible (the stand-in keeps one list).
namespace Torderel.ConfigDB
{
    public enum AvailableDirectoryVisibility
    {
        VisibleForAll,
        Visible,
    }
}
