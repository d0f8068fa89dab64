// Stand-in for the Sdd client's collection access service (095's SddController asks its work item for it; 117's
// DmsDataAccess reads element collections through Read).
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IDataObjectCollectionAccess
    {
        string Read(string element, string contract, string dataEnvironment, string filterExpression);
    }
}
