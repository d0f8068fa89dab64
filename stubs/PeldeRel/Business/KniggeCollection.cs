// Stand-in for the new DMS: a list of subjects.
namespace PeldeRel.Business
{
    using System.Collections.Generic;

    public class KniggeCollection : List<IKnigge>, IKniggeCollection
    {
        public KniggeCollection(IEnumerable<IKnigge> kniggen) : base(kniggen)
        {
        }
    }
}
