// Stand-in for the new DMS: the result of a lock request.
namespace PeldeRel.Business
{
    public class LockResult
    {
        public LockingResult LockingResult { get; set; }

        /// <summary>Who holds the lock that was refused (empty when it was granted).</summary>
        public string Conflicts { get; set; } = string.Empty;

        public string GetConflicts() => this.Conflicts;
    }
}
