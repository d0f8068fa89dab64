// Stand-in for the new DMS's subjects of a document class.
namespace PeldeRel.Business
{
    using System.Collections.Generic;

    public interface IKniggeCollection : IEnumerable<IKnigge>
    {
    }
}
