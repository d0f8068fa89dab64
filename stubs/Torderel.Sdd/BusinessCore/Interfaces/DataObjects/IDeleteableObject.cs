// Stand-in for the Sdd business core's deletable data object: one that removes itself from its collection.
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public interface IDeleteableObject
    {
        void Delete();
    }
}
