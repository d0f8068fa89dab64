// Stand-in for the new DMS's subject catalogue: the subjects of a document class.
namespace PeldeRel.Business
{
    public interface IKniggeManager
    {
        IKniggeCollection GetKniggeByDocumentClass(int documentClass, bool includeInactive, bool includeHidden);
    }
}
