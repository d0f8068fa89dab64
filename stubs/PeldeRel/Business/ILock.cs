// Stand-in for the new DMS: a requested lock and its result.
namespace PeldeRel.Business
{
    public interface ILock
    {
        LockConstraints Constraints { get; }

        LockResult LockResult { get; }
    }
}
