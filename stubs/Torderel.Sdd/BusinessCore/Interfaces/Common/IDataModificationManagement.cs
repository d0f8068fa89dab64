// Stand-in for the Sdd business core's change tracking of a data object tree (the generated root class SDD declares
// it; nothing in the suite calls it).
namespace Torderel.Sdd.BusinessCore.Interfaces.Common
{
    public interface IDataModificationManagement
    {
    }
}
