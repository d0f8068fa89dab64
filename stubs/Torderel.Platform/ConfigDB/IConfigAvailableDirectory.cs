// Stand-in for the vendor's config DB: a data directory registered for a component (see ConfigDBManager).
namespace Torderel.ConfigDB
{
    public interface IConfigAvailableDirectory
    {
        string Path { get; }

        string Id { get; }

        bool IsActive { get; }

        void Activate();
    }
}
