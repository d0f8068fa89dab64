namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the employee data consistent.
    /// </summary>
    public interface IEmployeeDataConsistencyManager
    {
        /// <summary>
        /// Refreshes the redundant relation to all clients.
        /// </summary>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Refreshes the redundant relation to the given client.
        /// </summary>
        /// <param name="clientId">The id of the needed client.</param>
        void RefreshRedundantRelationClient(string clientId);
    }
}
