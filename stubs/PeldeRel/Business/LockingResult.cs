// Stand-in for the new DMS: the kind of a lock request's result.
namespace PeldeRel.Business
{
    public class LockingResult
    {
        public LockingResultType ResultType { get; set; }
    }
}
