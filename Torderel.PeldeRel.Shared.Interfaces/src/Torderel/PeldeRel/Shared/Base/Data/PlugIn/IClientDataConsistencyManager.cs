using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the client data consistent.
    /// </summary>
    public interface IClientDataConsistencyManager
    {
        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to Client.
        /// </summary>
        /// <param name="companyId">The id of the needed Company.</param>
        void RefreshRedundantRelationCompanyAndStructures(int companyId);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to all Clients.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Takes an Xml string with the new Guid,Id pair and writes these data into the Client-Table 
        /// </summary>
        /// <param name="xml">The xml string with Guid and Id.</param>
        /// <param name="sysModifyUserName">The modifying user.</param>
        void UpdateAllClientGuids(string xml, string sysModifyUserName);

        /// <summary>
        /// Takes an IEnumerable of new Guid,Id pairs and writes these data into the Client-Table 
        /// </summary>
        /// <param name="enumerable">The IEnumerable with Guid and Id.</param>
        /// <param name="sysModifyUserName">The modifying user.</param>
        void UpdateAllClientGuids(IEnumerable<IGuidIdMapping> enumerable, string sysModifyUserName);

        /// <summary>
        /// Takes an Xml string and writes the Clientdata into the Client-Table 
        /// </summary>
        /// <param name="xml">The xml string with Clientdata.</param>
        /// <param name="sysModifyUserName">The modifying user.</param>
        void SaveClients(string xml, string sysModifyUserName);
    }
}
