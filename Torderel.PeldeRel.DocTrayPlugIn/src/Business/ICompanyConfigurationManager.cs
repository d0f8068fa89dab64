// The document tray plug-in's contract (project's own), written from its callers (002, 003, 117, 122, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;

    /// <summary>The company mask's invoice-check configuration (check processes, accounts, filing plan, e-invoice), read from the archive's settings.</summary>
    public interface ICompanyConfigurationManager
    {
        string ActiveOrderManagementSystem { get; }

        AccountOption Account { get; }

        AccountOption CounterAccount { get; }

        IInvoiceProcess GetActiveProcess(IDictionary<string, string> fieldDictionary);

        int GetInvoiceProcessCount();

        string GetFilingPlanMapping(string area, string folder, string register);

        bool IsCurrentUserInGroup(string group);

        string GetArchiveInfo();

        string GetShSetting(string defaultValue);

        string GetAccountSetting(string key, string defaultValue);

        string GetZugferdSetting(string key, string defaultValue);

        bool GetAccountProposalSetting(string key, string defaultValue);
    }
}
