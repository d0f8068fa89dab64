// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Sdd
{
    using System;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
    using Torderel.Sdd.UI.ClientInterfaces;

    /// <summary>The master data's business-partner browsing for the company mask, and partner numbers by id.</summary>
    public interface ISddBrowsingManager
    {
        /// <summary>The browsing request for partners of the kind, limited to the company (client) of that number.</summary>
        BrowsingInfo GetBusinessPartnerBrowsingInfo(string company, BusinessPartnerTypes businessPartnerType);

        string GetBusinessPartnerNumberById(Guid id, BusinessPartnerTypes businessPartnerType);
    }
}
