// Stand-in for the Sdd business core's data object: a node of a master-data object tree with its child collections.
using System.Collections;

namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public interface IDataObject
    {
        IDataObject Parent { get; set; }

        IList GetCollection(string key);

        void AddCollection(string key, IList collection);
    }
}
