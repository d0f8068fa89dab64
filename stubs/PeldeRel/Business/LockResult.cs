// Stand-in for the new DMS: the result of a lock request.
namespace PeldeRel.Business
{
    public class LockResult
    {
        public LockingResult LockingResult { get; set; }
    }
}
