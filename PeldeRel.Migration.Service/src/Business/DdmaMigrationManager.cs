/*
 * Runs the migration plug-ins listed in configuration against the index mappings and turns each
 * outcome into a remote result. ExecutePlugIns gets the plug-in list from GetDdmaMigrationPlugIns
 * and passes each entry to the public ExecutePlugIn. That method loads the plug-in, checks that
 * the mappings file exists, and resolves and checks the registered type. It then hands off to the
 * private overload, which creates or reuses an instance and calls its migration. Expected failures
 * come back as ExecutionResult values rather than exceptions, so one failing plug-in does not stop
 * the rest. Services are resolved lazily from the shared work item, and plug-in instances are kept
 * in its Items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Ddma.Interfaces;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PlugIn = Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Business
{
    /// <summary>
    /// Exposed as the IDdmaMigrationManager service; every dependency is reached through the
    /// injected work item.
    /// </summary>
    [PlugIn::Service(typeof(IDdmaMigrationManager))]
    public class DdmaMigrationManager : IDdmaMigrationManager
    {
        #region Services
        private readonly WorkItem _workItem;
        private IIndexMappingsManager _indexMappingsManager;
        private IConfigurationManager _configurationManager;
        private IPlugInManager _plugInManager;
        private ITypeCatalog _typeCatalog;
        private IConfigurationContext _configurationContext;

        /// <summary>
        /// Each service property fetches its interface from the work item's services on first read
        /// and stores it in the backing field, so later reads skip the lookup.
        /// </summary>
        private IIndexMappingsManager IndexMappingsManager
        {
           get { return _indexMappingsManager ?? (_indexMappingsManager = _workItem.Services.Get<IIndexMappingsManager>(true)); }
        }
        private IConfigurationManager ConfigurationManager
        {
            get { return _configurationManager ?? (_configurationManager = _workItem.Services.Get<IConfigurationManager>(true)); }
        }
        private IPlugInManager PlugInManager
        {
            get { return _plugInManager ?? (_plugInManager = _workItem.Services.Get<IPlugInManager>(true)); }
        }
        private ITypeCatalog TypeCatalog
        {
            get { return _typeCatalog ?? (_typeCatalog = _workItem.Services.Get<ITypeCatalog>(true)); }
        }

        private IConfigurationContext ConfigurationContext
        {
            // Fetches the configuration context of the migration plug-in section; the cast
            // requires the configuration manager to also implement IConfigurationContextManager,
            // otherwise first use throws InvalidCastException.
            get { return _configurationContext ?? (_configurationContext = ((IConfigurationContextManager)ConfigurationManager).GetConfigurationContext("PeldeRel.Migration.PlugIn")); }
        }
        #endregion

        #region Ctor
        [InjectionConstructor]
        public DdmaMigrationManager([ServiceDependency] WorkItem workItem)
        {
            // Only the work item is kept here; every service is fetched on demand through the
            // properties above.
            _workItem = workItem;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Results come back in the same order as the configured plug-ins, one per entry, and an
        /// empty configuration gives an empty collection. Handled failures arrive as result values.
        /// Anything thrown outside the guarded blocks escapes and ends the loop, such as an
        /// exception from LoadMappingsFromFile or one that IsSystemException classes as a system
        /// exception.
        /// </summary>
        public RemoteDdmaMigrationResultCollection ExecutePlugIns()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.ExecutePlugIns))
            {
                IList<DdmaMigrationExecutionConfiguration> migrationPlugIns = GetDdmaMigrationPlugIns();

                var result = new RemoteDdmaMigrationResultCollection();
                foreach (var ddmaMigrationPlugIn in migrationPlugIns)
                {
                    result.Add(ExecutePlugIn(ddmaMigrationPlugIn));
                }

                return result;
            }
        }

        
        /// <summary>
        /// Builds one execution configuration per entry of the DdmaMigrationPlugIn category in the
        /// migration plug-in context. When the read fails or yields null, the list is simply empty
        /// and ExecutePlugIns does nothing.
        /// </summary>
        public IList<DdmaMigrationExecutionConfiguration> GetDdmaMigrationPlugIns()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.GetDdmaMigrationPlugIns))
            {
                IList<DdmaMigrationExecutionConfiguration> migrationPlugIns = new List<DdmaMigrationExecutionConfiguration>();

                if (ConfigurationManager.TryRead(out PlugInCategoryInfoCollection _plugInCategoryCollection, "DdmaMigrationPlugIn", ConfigurationContext)
                    && _plugInCategoryCollection != null)
                {
                    foreach (var plugInCategory in _plugInCategoryCollection)
                    {
                        // RegistrationKey is optional; because the value is taken with as, a
                        // non-string value ends up null, and ExecutePlugIn then falls back to
                        // PlugInKey.
                        var registrationKeyParameter = plugInCategory.CustomParameters.FirstOrDefault(x => x.Key == "RegistrationKey");
                        var ddmaMigrationPlugIn = new DdmaMigrationExecutionConfiguration
                        {
                            PlugInKey = plugInCategory.Key,
                            RegistrationKey = registrationKeyParameter.Value as string
                        };
                        migrationPlugIns.Add(ddmaMigrationPlugIn);
                        WriteToLog(recorderScope, "Found PlugIn '{0}' with registration key '{1}'", ddmaMigrationPlugIn.PlugInKey, ddmaMigrationPlugIn.RegistrationKey);
                    }
                }

                return migrationPlugIns;
            }
        }

        public RemoteDdmaMigrationResult ExecutePlugIn(DdmaMigrationExecutionConfiguration executionConfiguration)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.ExecutePlugIn))
            {
                Guard.ArgumentNotNull(executionConfiguration, "executionConfiguration");

                try
                {
                    // Loading and activation happen before the type lookup below; any failure not
                    // classed as a system exception is logged and reported as UnhandledException,
                    // and the later steps are not tried.
                    PlugInManager.LoadPlugIn(executionConfiguration.PlugInKey);
                    PlugInManager.ActivatePlugIns(true);
                    WriteToLog(recorderScope, "Loaded PlugIn '{0}'", executionConfiguration.PlugInKey);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    WriteToLog(recorderScope, "Error loading PlugIn {0}", executionConfiguration.PlugInKey);
                    DmsRecorder.RecordError(Reasons.All, OpCodes.DdmaMigrationManagerModule.ExecutePlugIn, "PeldeRel.Migration.Service", e);
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.UnhandledException
                    };
                }

                // A missing mappings file stops this plug-in with NoMigrationFile; the check runs
                // once per plug-in, so without the file every configured plug-in reports the same
                // result.
                if (!File.Exists(IndexMappingsManager.IndexMappingsFilename))
                {
                    WriteToLog(recorderScope, "Index mapping file not found: {0}", IndexMappingsManager.IndexMappingsFilename);
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.NoMigrationFile
                    };
                }

                IList<DdmaMigrationMapping> mappings = IndexMappingsManager.LoadMappingsFromFile(IndexMappingsManager.IndexMappingsFilename);

                // A blank RegistrationKey falls back to PlugInKey: for PlugInKey "A" and
                // RegistrationKey " " the catalog is asked for "A", while RegistrationKey "B" asks
                // for "B".
                Type ddmaMigrationPlugInType = TypeCatalog.GetRegisteredType(string.IsNullOrWhiteSpace(executionConfiguration.RegistrationKey)
                    ? executionConfiguration.PlugInKey
                    : executionConfiguration.RegistrationKey);

                if (ddmaMigrationPlugInType == null)
                {
                    WriteToLog(recorderScope, "No registered type found for PlugIn '{0}' with registration key '{1}'", executionConfiguration.PlugInKey, executionConfiguration.RegistrationKey);
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.TypeNotFound
                    };
                }

                // Guards the later cast in CreateDdmaMigrationPlugInInstance, which would
                // otherwise give null for a type that does not implement the interface.
                if (!typeof(IDdmaMigrationPlugIn).IsAssignableFrom(ddmaMigrationPlugInType))
                {
                    WriteToLog(recorderScope, "Type '{0}' is not assignable to IDdmaMigrationPlugIn", ddmaMigrationPlugInType.FullName);
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.TypeNotAssignableToIDdmaMigrationPlugIn
                    };
                }

                WriteToLog(recorderScope, "Execute PlugIn '{0}' with registration key '{1}'", executionConfiguration.PlugInKey, executionConfiguration.RegistrationKey);
                
                RemoteDdmaMigrationResult result = ExecutePlugIn(ddmaMigrationPlugInType, mappings);
                // The null-conditional operators keep the logging from throwing when a result or
                // its PlugInResult is missing; Succeeded is then logged as empty.
                WriteToLog(recorderScope, "Execution result: {0}", result?.ExecutionResult.ToString());
                WriteToLog(recorderScope, "PlugIn result: {0}", result?.PlugInResult?.Succeeded);
                    

                return result;
            }
        }

        /// <summary>
        /// Returns NoPlugInFounds when no instance could be created; otherwise the outcome is
        /// whatever MigrateDdmaSettings reports.
        /// </summary>
        private RemoteDdmaMigrationResult ExecutePlugIn(Type exportedType, IList<DdmaMigrationMapping> mappings)
        {
            using (DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.ExecutePlugIn2))
            {
                IDdmaMigrationPlugIn ddmaMigrationPlugIn = CreateDdmaMigrationPlugInInstance(exportedType);
                if (ddmaMigrationPlugIn == null)
                {
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.NoPlugInFounds
                    };
                }
            

                return MigrateDdmaSettings(mappings, ddmaMigrationPlugIn);
            }
        }

        private IDdmaMigrationPlugIn CreateDdmaMigrationPlugInInstance(Type exportedType)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.CreateDdmaMigrationPlugInInstance))
            {
                try
                {
                    // Instances are cached in the work item's Items under the type's full name.
                    // The first call creates and registers one with AddNew, and later calls for
                    // the same type reuse it. AddNew's result goes through as, so an object not
                    // implementing IDdmaMigrationPlugIn comes back null.
                    return _workItem.Items.Get<IDdmaMigrationPlugIn>(exportedType.FullName)
                           ?? _workItem.Items.AddNew(exportedType, exportedType.FullName) as IDdmaMigrationPlugIn;
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    // Non-system failures while building the instance are logged and fall through
                    // to the null return, which the caller maps to NoPlugInFounds.
                    WriteToLog(recorderScope, "Error creating instance of type '{0}'", exportedType.FullName);
                    DmsRecorder.RecordError(Reasons.All, OpCodes.DdmaMigrationManagerModule.CreateDdmaMigrationPlugInInstance, "PeldeRel.Migration.Service", e);
                }
            
                return null;
            }
        }

        /// <summary>
        /// Wraps the plug-in's own migration call. An exception it throws, other than a system one,
        /// becomes PlugInExecutionFailed. Any returned result becomes MigrationSucceeded whether or
        /// not the plug-in reported success, so the plug-in's own verdict is only found in the
        /// converted PlugInResult.
        /// </summary>
        private static RemoteDdmaMigrationResult MigrateDdmaSettings(IList<DdmaMigrationMapping> mappings, IDdmaMigrationPlugIn ddmaMigrationPlugIn)
        {
            using (DmsRecorder.RecordScope(Reasons.StartEnd, OpCodes.DdmaMigrationManagerModule.MigrateDdmaSettings))
            {
                DdmaMigrationResult result;
                try
                {
                    result = ddmaMigrationPlugIn.MigrateDdmaSettings(mappings);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    DmsRecorder.RecordError(Reasons.All, OpCodes.DdmaMigrationManagerModule.MigrateDdmaSettings, "PeldeRel.Migration.Service", e);
                    return new RemoteDdmaMigrationResult
                    {
                        ExecutionResult = RemoteDdmaMigrationExecutionResult.PlugInExecutionFailed
                    };
                }

                return new RemoteDdmaMigrationResult
                {
                    ExecutionResult = RemoteDdmaMigrationExecutionResult.MigrationSucceeded,
                    PlugInResult = result.ConvertToRemoteDdmaMigrationPlugInResult()
                };
            }
        }

        /// <summary>
        /// Sends each message twice: as information to the given scope when there is one, and
        /// always through DmsRecorder.RecordError under the service's category name, so it is
        /// recorded even when recorderScope is null.
        /// </summary>
        private static void WriteToLog(IRecorderScope recorderScope, string text , params object[] arguments)
        {
            recorderScope?.RecordInformation(text, arguments);
            DmsRecorder.RecordError("PeldeRel.Migration.Service", text, arguments);
        }
        #endregion
    }
}
