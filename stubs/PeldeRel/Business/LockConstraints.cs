// Stand-in for the new DMS: what a lock is requested for.
namespace PeldeRel.Business
{
    public class LockConstraints
    {
        public int ApplicationPartId { get; set; }
    }
}
