// Stand-in for the vendor's config DB: the sections of a component's settings.
namespace Torderel.ConfigDB
{
    public enum ConfigKeySection
    {
        Machine,
        User,
    }
}
