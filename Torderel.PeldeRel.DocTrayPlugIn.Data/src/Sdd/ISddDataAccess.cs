// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;
    using System.Collections.Generic;

    /// <summary>The master-data service's (Sdd) clients, tax clients, companies and responsibilities, as the tray reads them.</summary>
    public interface ISddDataAccess
    {
        IList<IBrowseClient> ReadAllClients(ClientState state);

        IBrowseClient ReadSingleClient(ulong clientNumber);

        IList<ICompanyInfo> ReadCompanyForClient(string clientId);

        ITaxClient Find(Guid id);

        /// <summary>Lets the user pick a tax client; null when cancelled.</summary>
        ITaxClient Browse();

        string GetEmployeeForResponsibility(Guid clientValue, string responsibility);

        ITaxClient ReadSddTaxClientById(Guid value);

        string ReadSddBusinesspartnerNumberById(Guid value, BusinessPartnerTypes businessPartnerType);
    }
}
