// Stand-in for the Sdd client's collection access service (095's SddController asks its work item for it; nothing
// calls a member of it).
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IDataObjectCollectionAccess
    {
    }
}
