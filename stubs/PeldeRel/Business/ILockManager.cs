// Stand-in for the new DMS: application locks (one holder per application part).
namespace PeldeRel.Business
{
    public interface ILockManager
    {
        ILock GetLock(LockConstraints constraints);

        void ReleaseLock(ILock requestedLock);
    }
}
