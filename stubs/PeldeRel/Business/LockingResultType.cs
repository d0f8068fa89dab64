// Stand-in for the new DMS: lock results.
namespace PeldeRel.Business
{
    public enum LockingResultType
    {
        SUCCESS,
        LOCKED,
        Success = SUCCESS,
    }
}
