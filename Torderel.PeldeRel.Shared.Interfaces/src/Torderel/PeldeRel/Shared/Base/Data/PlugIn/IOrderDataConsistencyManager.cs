namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the order data consistent.
    /// </summary>
    public interface IOrderDataConsistencyManager
    {
        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to Order.
        /// </summary>
        /// <param name="companyId">The id of the needed Company.</param>
        void RefreshRedundantRelationCompanyAndStructures(int companyId);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to all Orders.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Takes over the redundant relation to the given Client.
        /// </summary>
        /// <param name="clientId">The id of the needed client.</param>
        void RefreshRedundantRelationClient(string clientId);

        /// <summary>
        /// Takes over the redundant relation to all Clients.
        /// </summary>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Refreshes the relation to the case file with the given number.
        /// </summary>
        /// <param name="number">The case file number.</param>
        void RefreshRelationToCaseFile(string number);

        /// <summary>
        /// Refreshes the relation to all case files.
        /// </summary>
        void RefreshRelationToCaseFiles();

        /// <summary>
        /// Takes an Xml string and writes the order data into the Order-Table 
        /// </summary>
        /// <param name="xml">The xml string with order data.</param>
        /// <param name="sysModifyUserName">The modifying user.</param>
        void SaveOrders(string xml, string sysModifyUserName);
    }
}
