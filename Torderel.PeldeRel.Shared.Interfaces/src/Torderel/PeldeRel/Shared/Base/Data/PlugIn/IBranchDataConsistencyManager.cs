namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the branch data consistent.
    /// </summary>
    public interface IBranchDataConsistencyManager
    {
        /// <summary>
        /// Delete Guid in branches where the company does not exist.
        /// </summary>
        void DeleteGuidForBranchMissingCompany();
    }
}
