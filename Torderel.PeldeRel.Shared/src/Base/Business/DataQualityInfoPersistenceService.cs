/*
 * Persists IDataQualityInfo entries through a lazily resolved typed data access object and
 * rethrows DmsDataAccessException as DmsBusinessException. Before every insert, update or save,
 * the entry's OldValuesDictionary and NewValuesDictionary are flattened into the OldValues and
 * NewValues string properties. The stored text therefore matches the dictionaries at the moment of
 * the write. Reading returns the accessor's result as it is and does not rebuild the dictionaries
 * from the strings. Exceptions other than DmsDataAccessException, including any raised while
 * flattening, pass through unwrapped.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Text;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Service(typeof(IDataQualityInfoPersistenceService))]
    public sealed class DataQualityInfoPersistenceService : IDataQualityInfoPersistenceService
    {
        private readonly WorkItem _workItem;

        public DataQualityInfoPersistenceService([ServiceDependency] WorkItem workItem) => _workItem = workItem;

        private IDmsDataModelAccessService? _dataModelAccessService;
        private IDmsDataModelAccessService DataModelAccessService =>
            _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>()!);

        private IDmsDataModelAccess<IDataQualityInfo>? _dataQualityInfoDataModelAccess;
        /// <summary>
        /// Shared by all methods and created on first use from the work item's data access service.
        /// </summary>
        private IDmsDataModelAccess<IDataQualityInfo> DataQualityInfoDataModelAccess =>
            _dataQualityInfoDataModelAccess ?? (_dataQualityInfoDataModelAccess = DataModelAccessService.AsDataModelAccess<IDataQualityInfo>(null)!);

        public IEnumerable<IDataQualityInfo> GetAllDataQualityInfos()
        {
            try
            {
                return DataQualityInfoDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all dataqualityInfos.", ex);
            }
        }

        public IDataQualityInfo InsertDataQualityInfo(IDataQualityInfo dataQualityInfo)
        {
            try
            {
                // Both string fields are rewritten before the accessor call; moving Insert ahead
                // of these two lines would leave the stored strings out of step with the
                // dictionaries.
                MapOldValuesDictionariesToStringField(dataQualityInfo);
                MapNewValuesDictionariesToStringField(dataQualityInfo);
                DataQualityInfoDataModelAccess.Insert(dataQualityInfo);
                return dataQualityInfo;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while inserting a dataQualityInfo.", ex);
            }
        }

        public void UpdateDataQualityInfo(IDataQualityInfo dataQualityInfo)
        {
            try
            {
                // Same flattening as on insert, so an update also overwrites OldValues and
                // NewValues with text built from the current dictionaries.
                MapOldValuesDictionariesToStringField(dataQualityInfo);
                MapNewValuesDictionariesToStringField(dataQualityInfo);
                DataQualityInfoDataModelAccess.Update(dataQualityInfo);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while updating a extendedTopic.", ex);
            }
        }

        public IDataQualityInfo SaveDataQualityInfo(IDataQualityInfo dataQualityInfo)
        {
            try
            {
                // Save gets the same flattening first, so all three write paths store strings in
                // the same format.
                MapOldValuesDictionariesToStringField(dataQualityInfo);
                MapNewValuesDictionariesToStringField(dataQualityInfo);
                DataQualityInfoDataModelAccess.Save(dataQualityInfo);
                return dataQualityInfo;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while saving a dataQualityInfo.", ex);
            }
        }

        /// <summary>
        /// Builds one "{key=value}" segment per dictionary entry in enumeration order, with no
        /// separator between segments. Example: entries Status→Open and Owner→7 give
        /// "{Status=Open}{Owner=7}". An empty dictionary gives an empty string, which replaces any
        /// earlier OldValues.
        /// </summary>
        private void MapOldValuesDictionariesToStringField(IDataQualityInfo dataQualityInfo)
        {
            // A null entry is left alone, and the method returns without touching any field.
            if (dataQualityInfo is null)
            {
                return;
            }
            var sb = new StringBuilder();
            foreach (var item in dataQualityInfo.OldValuesDictionary)
            {
                sb.Append("{");
                sb.Append(item.Key);
                sb.Append("=");
                // A null value appends nothing, so such an entry becomes "{Key=}".
                sb.Append(item.Value);
                sb.Append("}");
            }
            dataQualityInfo.OldValues = sb.ToString();
        }
        /// <summary>
        /// Mirror of the old-values mapping, reading NewValuesDictionary and writing NewValues in
        /// the same "{key=value}" format.
        /// </summary>
        private void MapNewValuesDictionariesToStringField(IDataQualityInfo dataQualityInfo)
        {
            if (dataQualityInfo is null)
            {
                return;
            }
            var sb = new StringBuilder();
            foreach (var item in dataQualityInfo.NewValuesDictionary)
            {
                sb.Append("{");
                sb.Append(item.Key);
                sb.Append("=");
                sb.Append(item.Value);
                sb.Append("}");
            }
            dataQualityInfo.NewValues = sb.ToString();
        }
    }
}
