/*
 * Finds or creates the data-access service for a record type and an optional set of context infos,
 * and keeps it in a thread-safe cache. On a cache miss it first asks the service provider for an
 * explicit composite service registered under an argument built from the type name and the
 * context. If none is found, it falls back to creating the generic DmsDataModelCompositeService
 * for that type. It sets the work-item unit on whatever it creates and caches only results that
 * are not null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
  [Service(typeof(IDmsDataModelAccessService))]
  [DmsService(typeof(IDmsDataModelAccessService))]
  public sealed class DmsDataModelAccessService : IDmsDataModelAccessService
  {
    #region Privates

    /// <summary>
    /// Cache keyed by the DTO type's full name, plus the flattened context infos when there are
    /// any. Values are stored as object and cast back to the requested generic interface on lookup.
    /// </summary>
    ConcurrentDictionary<string, object> _allDataModelCompositeServices;

    #endregion

    public DmsDataModelAccessService([ServiceDependency] WorkItem workItem)
    {
      this.WorkItem = workItem;
    }

    /// <summary>
    /// For the DMS service provider (callers outside a work item, such as the browse readers and recycle-bin actions
    /// of the application components): the host's root work item, or one of its own with the DMS data plug-in loaded.
    /// </summary>
    private DmsDataModelAccessService()
      : this(Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem as WorkItem ?? NewDataWorkItem())
    {
    }

    private static WorkItem NewDataWorkItem()
    {
      var dataWorkItem = new WorkItem();
      dataWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Data");
      return dataWorkItem;
    }

    #region << IDmsDataModelAccessService >>

    /// <summary>
    /// Use a factory to create a compositeDataManager for a given context.
    /// </summary>
    /// <param name="contextInfos"></param>
    /// <returns>DataManager or <c>Null</c> if none was found.</returns>
    public IDmsDataModelAccess<TDto> AsDataModelAccess<TDto>(IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto
    {
      // try access a cache
      IDmsDataModelAccess<TDto> compositeService = this.GetDataModelCompositeServiceFromCache<TDto>(contextInfos);

      // A null result is never cached, so a lookup that fails is tried in full again on every
      // later call.
      if (compositeService == null)
      {
        using (IRecorderScope scopeRecorder = DmsRecorder.RecordScope(Reasons.Information, DataModelAccessServiceModule.AsDataModelAccess, typeof(TDto).Name))
        {
          // search CompositeService 
          compositeService = this.InstantiateDataModelCompositeService<TDto>(contextInfos);

          // A successful result is cached under the same key that the lookup used, so the next
          // call with equal type and context infos gets this instance.
          if (compositeService != null)
          {
            this.AddDataModelCompositeServiceToCache(compositeService, contextInfos);
            scopeRecorder.RecordInformation("composite-service ADDED to cache");
          }

          scopeRecorder.SetScopeReturnValue(compositeService != null ? compositeService.GetType().Name : "<null>");
        }
      }

      return compositeService;
    }

    #endregion

    WorkItem WorkItem { get; set; }

    ConcurrentDictionary<String, Object> DataModelCompositeServices
    {
      get
      {
        // EnsureInitialized creates the dictionary at most once, even if several threads reach
        // this point together.
        if (this._allDataModelCompositeServices == null)
        {
          this._allDataModelCompositeServices = LazyInitializer.EnsureInitialized<ConcurrentDictionary<String, Object>>(ref this._allDataModelCompositeServices);
        }

        return this._allDataModelCompositeServices;
      }
    }

    /// <summary>
    /// Try to take an ElementDataCompositeService from an internal cache. 
    /// </summary>
    IDmsDataModelAccess<TDto> GetDataModelCompositeServiceFromCache<TDto>(IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto
    {
      IDmsDataModelAccess<TDto> compositeService = null;

      // Builds the key the same way as when adding, so a lookup and an add with equal inputs meet
      // on one entry.
      string compositeServiceKey = this.MakeCompositeServiceKey(typeof(TDto), contextInfos);

      if (this.DataModelCompositeServices.ContainsKey(compositeServiceKey))
      {
        compositeService = this.DataModelCompositeServices[compositeServiceKey] as IDmsDataModelAccess<TDto>;
      }

      return compositeService;
    }

    string MakeCompositeServiceKey(Type type, IDictionary<string, string> contextInfos)
    {
      if (type == null)
      {
        throw new ArgumentNullException("type", "NO type for DTO given!");
      }

      string key;

      // Null and empty context infos both give the bare type name, so AsDataModelAccess<IOrder>()
      // and a call with an empty dictionary share one entry.
      if (contextInfos != null && contextInfos.Count > 0)
      {
        key = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", type.FullName, "_", this.ConvertContextInfosToString(contextInfos));
      }
      else
      {
        key = type.FullName;
      }

      return key;
    }

    /// <summary>
    /// Add an ElementDataCompositeService to an internal cache. 
    /// </summary>
    void AddDataModelCompositeServiceToCache<TDto>(IDmsDataModelAccess<TDto> compositeService, IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto
    {
      string compositeServiceKey = this.MakeCompositeServiceKey(typeof(TDto), contextInfos);

      // TryAdd keeps whichever instance got in first; a service created in parallel for the same
      // key is returned to its caller but not stored.
      if (!this.DataModelCompositeServices.ContainsKey(compositeServiceKey))
      {
        this.DataModelCompositeServices.TryAdd(compositeServiceKey, compositeService);
      }
    }

    IDmsDataModelAccess<TDto> InstantiateDataModelCompositeService<TDto>(IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto
    {
      IDmsDataModelAccess<TDto> dataManager;

      using (IRecorderScope scopeRecorder = DmsRecorder.RecordScope(Reasons.Information, DataModelAccessServiceModule.InstantiateDataModelCompositeService, typeof(TDto).Name))
      {
        // The explicit, registered service takes precedence; the generic composite service is only
        // the fallback when the provider returns nothing of the right interface.
        dataManager = this.InstantiateExplicitDataModelCompositeService<TDto>(contextInfos);
        
        if (dataManager == null)
        {
          dataManager = this.InstantiateBasicDataModelCompositeHandler<TDto>();
        }

        scopeRecorder.SetScopeReturnValue(dataManager != null ? dataManager.GetType().Name : "<null>");
      }

      return dataManager;
    }

    IDmsDataModelAccess<TDto> InstantiateExplicitDataModelCompositeService<TDto>(IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto
    {
      IDmsDataModelAccess<TDto> compositeService = DmsServiceProvider.GetService(typeof(TDto), this.MakeArgument(typeof(TDto), contextInfos))
       as IDmsDataModelAccess<TDto>;

      // The work-item unit has to be set before the service reads data, so it is set before the
      // service leaves this method.
      if (compositeService != null)
      {
        // we MUST set the workitem-unit before call(s) GetData() !
        compositeService.AsEnvironmentInfoExtensible().SetEnvironmentInfoUnit(this.WorkItem);
      }

      return compositeService;
    }

    IDmsDataModelAccess<TDto> InstantiateBasicDataModelCompositeHandler<TDto>()
     where TDto : class, IDmsBaseDto
    {
      IDmsDataModelAccess<TDto> dataManager;

      using (IRecorderScope scopeRecorder = DmsRecorder.RecordScope(Reasons.Information, DataModelAccessServiceModule.InstantiateBasicDataModelCompositeHandler, typeof(TDto).Name))
      {
        // Builds the closed generic type at run time, for example
        // DmsDataModelCompositeService<IBranch>, and creates it with its parameterless
        // constructor.
        dataManager = Activator.CreateInstance(typeof(DmsDataModelCompositeService<>).MakeGenericType(typeof(TDto))) as IDmsDataModelAccess<TDto>;

        if (dataManager != null)
        {
          // we MUST set the workitem-unit before call(s) GetData() !
          dataManager.AsEnvironmentInfoExtensible().SetEnvironmentInfoUnit(this.WorkItem);
        }

        scopeRecorder.RecordInformation(dataManager != null ? dataManager.GetType().Name : "<null>");
      }

      return dataManager;
    }

    String MakeArgument(Type serviceType, IDictionary<string, string> contextInfos = null)
    {
      String result;
      String infoString = null;

      if (serviceType == null)
      {
        throw new ArgumentNullException("serviceType", "serviceType is <null>");
      }
      if (contextInfos != null)
      {
        infoString = this.ConvertContextInfosToString(contextInfos);
      }
      // An empty dictionary flattens to an empty string and so, like null, gives the bare form;
      // for IOrder that is "IOrder_CompositeService".
      if (String.IsNullOrEmpty(infoString))
      {
        result = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", serviceType.Name, "_", "CompositeService");
      }
      else
      {
        // With context infos {"a":"1"}, the argument for IOrder becomes
        // "IOrder_CompositeService_a_1".
        result = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}{3}{4}", 
          serviceType.Name, "_", "CompositeService", "_", infoString);
      }

      return result;
    }
    
    String ConvertContextInfosToString(IDictionary<String, String> contextInfos)
    {
      String result = null;

      if (contextInfos != null)
      {
        var inStringBuilder = new StringBuilder();
        // Each pair is appended as key, underscore, value with no separator between pairs:
        // {"a":"1","b":"2"} gives "a_1b_2". The result follows the dictionary's enumeration order,
        // so the same pairs enumerated in a different order give a different string.
        foreach (var kvp in contextInfos)
        {
          inStringBuilder.Append(String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", kvp.Key, "_", kvp.Value));
        }
        result = inStringBuilder.ToString();
      }
      return result;   
    }
  }
}
