// Stand-in for the new DMS: the filing plan (the domains' configuration and their folders).
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using PeldeRel.Base.Interface;

    public interface IFilingPlanManager
    {
        /// <summary>Names a domain and sets its master-data type.</summary>
        EnumDomainConfigurationError UpdateDomainConfiguration(EnumDomains domain, string name, EnumMasterDataType masterDataType);

        /// <summary>Shows or hides a domain in the filing plan.</summary>
        void SetDomainVisible(EnumDomains domain, bool visible);

        IList<Folder> GetFolders(int domainId);

        void DeleteFolder(int folderId);
    }
}
