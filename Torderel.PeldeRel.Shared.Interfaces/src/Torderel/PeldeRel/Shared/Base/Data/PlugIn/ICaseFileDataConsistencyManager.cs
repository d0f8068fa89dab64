namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the case file data consistent.
    /// </summary>
    public interface ICaseFileDataConsistencyManager
    {
        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to CaseFile.
        /// </summary>
        /// <param name="companyId">The id of the needed Company.</param>
        void RefreshRedundantRelationCompanyAndStructures(int companyId);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to all CaseFiles.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Takes over the redundant relation to Client from masterdata Client to CaseFile.
        /// </summary>
        /// <param name="clientId">The id of the needed client.</param>
        void RefreshRedundantRelationClient(string clientId);

        /// <summary>
        /// Takes over the redundant relation to Client from masterdata Client.
        /// </summary>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Refreshes the redundant relation to Order for the given order year number.
        /// </summary>
        /// <param name="yearNumber">The order year number.</param>
        void RefreshRedundantRelationOrderForYearNumber(string yearNumber);

        /// <summary>
        /// Refreshes the redundant relation to Order for the given case file number.
        /// </summary>
        /// <param name="number">The case file number.</param>
        void RefreshRedundantRelationOrderForNumber(string number);

        /// <summary>
        /// Takes over the redundant relation to Order from masterdata order to CaseFile.
        /// </summary>
        void RefreshRedundantRelationOrders();

        /// <summary>
        /// Takes an Xml string and writes these data into the CaseFile-Table 
        /// </summary>
        /// <param name="xml">The xml string with the case file data.</param>
        /// <param name="sysModifyUserName">The modifying user.</param>
        void SaveCaseFiles(string xml, string sysModifyUserName);

        /// <summary>
        /// Deletes duplicate units by number.
        /// </summary>
        void DeleteDuplicateUnitsByNumber();
    }
}
