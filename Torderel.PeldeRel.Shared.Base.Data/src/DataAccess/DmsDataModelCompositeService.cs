/*
 * Forwards record access for one record type to a data manager that is looked up anew on every
 * call, and wraps each call in a trace scope named after the record type. The lookup uses the type
 * plus an argument built from the type name, and the manager found is handed the current work item
 * before use. SetEnvironmentInfoUnit supplies that work item, and it must be set before the
 * connection-manager or access-service properties are first read, because both take their service
 * from it. When no manager is found, reads return null, writes do nothing, deletes report zero,
 * and only ReadSingle throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess {
	/// <summary>
	/// Every operation is virtual, so a subclass for one record type can wrap it (for example in a
	/// transaction) and still reach the plain forwarding through base.
	/// </summary>
	public class DmsDataModelCompositeService<TDto> : IDmsDataModelExtendedAccess<TDto>, IDmsDataModelAccess<TDto>, IEnvironmentInfoExtensible 
		where TDto : class, IDmsBaseDto {
		/// <summary>
		/// Both fields are filled lazily by the properties below and are never reset, so a later
		/// change of WorkItem does not replace services already cached.
		/// </summary>
		private IDmsDataModelConnectionManager _dataModelConnectionManager;
		private IDmsDataModelAccessService _dataModelAccessService;

		#region Methods
		public virtual IDmsDataModelOperations<TDto> QueryOperator(params Expression<Func<TDto, bool>>[] filterExpressions) {
			IDmsDataModelOperations<TDto> queryOperator = null;
			using (DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.QueryOperator, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					queryOperator = dataModelManager.AsExtendedAccess().QueryOperator(filterExpressions);
				}
			}
			return queryOperator;
		}

		public virtual IEnumerable<TDto> Read(params Expression<Func<TDto, bool>>[] filterExpressions) {
			IEnumerable<TDto> returnValue = null;
			using(DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.Read, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					returnValue = dataModelManager.Read(filterExpressions);
				}
			}
			return returnValue;
		}

		public virtual TDto ReadSingle(params Expression<Func<TDto, bool>>[] filterExpressions) {
			using(DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.ReadSingle, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					return dataModelManager.ReadSingle(filterExpressions);
				}
				// Unlike the other reads, a missing manager is an error here: it is recorded and
				// then thrown as a data-access exception while the trace scope is still open.
				string errorInfo = string.Format(CultureInfo.CurrentCulture, "NO data-model-manager for '{0}'!", typeof(TDto).Name);
				DmsRecorder.RecordError(DataModelCompositeServiceModule.ReadSingle, errorInfo);
				throw new DmsDataAccessException(errorInfo);
			} // end of using (DmsRecorder.RecordScope ..
		}

		/// <summary>
		/// Without a manager the update is skipped silently, so a caller cannot tell that case from
		/// success; Insert and Save behave the same way.
		/// </summary>
		public virtual void Update(TDto dto) {
			using(DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.Update, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					dataModelManager.Update(dto);
				}
			}
		}

		public virtual void Insert(TDto dto) {
			using(DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.Insert, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					dataModelManager.Insert(dto);
				}
			}
		}

		public virtual void Save(TDto dto) {
			using(DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.Save, typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					dataModelManager.Save(dto);
				}
			}
		}

		public virtual int Delete(Expression<Func<TDto, bool>> filterExpression) {
			using(var recScope = DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.Delete, typeof(TDto).Name)) {
				int deleteCount = 0;
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					deleteCount = dataModelManager.Delete(filterExpression);
				}
				// The count, zero when no manager was found, is written to the trace before it is
				// returned.
				recScope.SetScopeReturnValue(deleteCount);
				return deleteCount;
			} // end of using (DmsRecorder.RecordScope ..
		}

		public virtual IDmsDataModelAccessResult<TDto> ReadMultiple() {
			IDmsDataModelAccessResult<TDto> returnValue = null;
			using(var recScope = DmsRecorder.RecordScope(Reasons.Trace, DataModelCompositeServiceModule.ReadMultiple, "{0} - NO params", typeof(TDto).Name)) {
				var dataModelManager = GetDataModelManager();
				if(dataModelManager != null) {
					returnValue = dataModelManager.ReadMultiple();
				} else {
					// This is the only method that records a missing manager, and it still returns
					// null.
					recScope.RecordInformation("NO data-manager!");
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Only a WorkItem is stored. Any other unit, or null, is ignored and the previous work
		/// item stays in place.
		/// </summary>
		public void SetEnvironmentInfoUnit<TInfoUnit>(TInfoUnit infoUnit) {
			if (infoUnit is WorkItem) {
				WorkItem = infoUnit as WorkItem;
			}
		}

		#endregion

		#region protected properties
		protected WorkItem WorkItem { get; set; }


		/// <summary>
		/// Resolves a fresh manager on every call by asking the provider for TDto with the argument
		/// from MakeArgument. A result that does not implement IDmsDataModelAccess&lt;TDto&gt;
		/// becomes null. The current WorkItem, which may be null, is passed on to the manager, and
		/// the trace records the manager's type name or &lt;null&gt;.
		/// </summary>
		protected IDmsDataModelAccess<TDto> GetDataModelManager() {
			IDmsDataModelAccess<TDto> dataModelManager = null;
			using(var recScope = DmsRecorder.RecordScope(Reasons.Verbose, DataModelCompositeServiceModule.GetDataModelManager, typeof(TDto).Name)) {
				dataModelManager = DmsServiceProvider.GetService(typeof(TDto), MakeArgument(typeof(TDto))) as IDmsDataModelAccess<TDto>;
				if (dataModelManager != null) {
					dataModelManager.AsEnvironmentInfoExtensible().SetEnvironmentInfoUnit(WorkItem);
				}
				recScope.SetScopeReturnValue(dataModelManager != null ? dataModelManager.GetType().Name : "<null>");
			} // end of using (DmsRecorder.RecordScope ...
			return dataModelManager;
		}

		protected IDmsDataModelConnectionManager DataModelConnectionManager {
			get {
				// The outer null check skips the trace scope on later reads. EnsureInitialized
				// publishes a single result if two threads race, although the factory may run more
				// than once. The factory dereferences WorkItem, so this fails if no work item has
				// been set.
				if (_dataModelConnectionManager == null) {
					using (DmsRecorder.RecordScope(Reasons.Trace, DataModelManagerModule.DataModelConnectionManager, null)) {
						_dataModelConnectionManager = LazyInitializer.EnsureInitialized(ref _dataModelConnectionManager, () => WorkItem.Services.Get<IDmsDataModelConnectionManager>());
					}
				} // end of if ...
				return _dataModelConnectionManager;
			} // end of get ...
		}


		protected IDmsDataModelAccessService DataModelAccessService {
			get {
				// Uses the same lazy pattern as DataModelConnectionManager and also needs WorkItem
				// to be set first.
				if(_dataModelAccessService == null) {
					using (DmsRecorder.RecordScope(Reasons.Trace, DataModelManagerModule.DataModelAccessService, null)) {
						_dataModelAccessService = LazyInitializer.EnsureInitialized(ref _dataModelAccessService, () => WorkItem.Services.Get<IDmsDataModelAccessService>());
					}
				} // end of if ...
				return _dataModelAccessService;
			} // end of get ...
		}

		private string MakeArgument(Type serviceType) {
			if(serviceType == null) {
				throw new ArgumentNullException(nameof(serviceType), "serviceType is <null>");
			}
			// Joins the type name, the delimiter and the data-manager suffix; for example, type
			// name IRegister gives IRegister_DataManager.
			return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", serviceType.Name, DataGlobals.Contants.ArgumentDelimiter, DataGlobals.Contants.DataManager);
		}
		#endregion
	} // end of class DmsDataModelCompositeService
} // end of namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
