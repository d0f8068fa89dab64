// Stand-in for the vendor's config DB: a component registered there and its configuration folder.
namespace Torderel.ConfigDB
{
    public interface IConfigDBComponent
    {
        string Id { get; }

        string ConfigPath { get; }
    }
}
