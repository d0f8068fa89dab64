using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the future DataQualityInfo persistence service.
    /// </summary>
    public interface IDataQualityInfoPersistenceService
    {
        /// <summary>
        /// Gets all Data Quality Infos of clients, orders or CaseFiles.
        /// Dependency Injection by instance of type DataQualityInfoPersistenceService.
        /// </summary>
        IEnumerable<IDataQualityInfo> GetAllDataQualityInfos();

        /// <summary>
        /// Inserts a Data Quality Info of a client, order or CaseFile.
        /// </summary>
        IDataQualityInfo InsertDataQualityInfo(IDataQualityInfo dataQualityInfo);

        /// <summary>
        /// Updates a Data Quality Info of a client, order or CaseFile.
        /// </summary>
        void UpdateDataQualityInfo(IDataQualityInfo dataQualityInfo);

        /// <summary>
        /// Saves a Data Quality Info of a client, order or CaseFile.
        /// Dependency Injection by instance of type DataQualityInfoPersistenceService.
        /// </summary>
        IDataQualityInfo SaveDataQualityInfo(IDataQualityInfo dataQualityInfo);
    }
}
