// Stand-in for the new DMS: application locks, one holder per application part and data path, held as a locked file
// "DOKORG.<part>.lck" in the active data path (a lock of the operating system, so another process holding it, e.g.
// Dokorg, is seen).
namespace PeldeRel.Business
{
    using System.IO;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(ILockManager))]
    public class LockManager : ILockManager
    {
        private readonly ISystemManager systemManager;

        public LockManager([ServiceDependency] ISystemManager systemManager)
        {
            this.systemManager = systemManager;
        }

        public ILock GetLock(LockConstraints constraints)
        {
            var folder = this.systemManager.ActiveDataPath;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                // no data path: nobody can hold a lock in it
                return new FileLock(constraints, null, LockingResultType.SUCCESS);
            }

            var file = new FileStream(Path.Combine(folder, "DOKORG." + constraints.ApplicationPartId + ".lck"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                file.Lock(0, 1);
                return new FileLock(constraints, file, LockingResultType.SUCCESS);
            }
            catch (IOException)
            {
                file.Dispose();
                var refused = new FileLock(constraints, null, LockingResultType.LOCKED);
                refused.LockResult.Conflicts = "application part " + constraints.ApplicationPartId + " is locked in " + folder;
                return refused;
            }
        }

        public void ReleaseLock(ILock requestedLock) => (requestedLock as FileLock)?.Release();

        private sealed class FileLock : ILock
        {
            private FileStream file;

            public FileLock(LockConstraints constraints, FileStream file, LockingResultType result)
            {
                this.Constraints = constraints;
                this.file = file;
                this.LockResult = new LockResult { LockingResult = new LockingResult { ResultType = result } };
            }

            public LockConstraints Constraints { get; }

            public LockResult LockResult { get; }

            public void Release()
            {
                if (this.file != null)
                {
                    this.file.Unlock(0, 1);
                    this.file.Dispose();
                    this.file = null;
                }
            }
        }
    }
}
