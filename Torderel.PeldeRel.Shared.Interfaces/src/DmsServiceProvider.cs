/*
 * Resolves objects by the full name of an interface plus an optional argument, trying an ordered
 * chain of creation strategies until one returns a non-null object. Services go first to a
 * type-info cache, then to configured metadata. Metadata either loads a .NET assembly and scans it
 * for DmsServiceAttribute, or asks the DFL environment manager and its plug-ins. DTOs go to the
 * same type-info cache, then to a scan of the DTO assembly for DmsDtoAttribute, and come back
 * wrapped in a DmsDtoProxy. GetService keeps one instance per key, while GetServiceComponent and
 * GetDto build a new object each call, all under one shared lock.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using System.Reflection;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>
    /// holds the specific configuration and infrastructure implementations
    /// the DMS components and applications depend on
    /// </summary>
    public static class DmsServiceProvider
    {
        #region data members
        /// <summary>
        /// Single monitor that guards the type-info cache, the instance cache and the strategy
        /// chains. Monitor locks are re-entrant, so GetService can call GetServiceComponent while
        /// it already holds this lock.
        /// </summary>
        private static readonly object LockObject = new object();

        /// <summary>
        /// These values are compared ordinally, and so case-sensitively, against
        /// DmsServiceProviderTypeInfo.Environment in CreateServiceInstance. An empty environment is
        /// treated as NET.
        /// </summary>
        private const string EnvironmentDotNet = "NET";
        private const string EnvironmentDfl = "DFL";

        /// <summary>
        /// Simple assembly name. It is compared case-insensitively against loaded assemblies and is
        /// also the name used to load the DTO assembly from the configured program path.
        /// </summary>
        private const string DtoAssemblyName = "Torderel.PeldeRel.Shared.Base";

        /// <summary>
        /// Argument appended to a DTO interface name to look up its initialization strategy. A DTO
        /// interface Ns.IOrder therefore resolves its strategy under the cache key
        /// Ns.IOrder_Initialization.
        /// </summary>
        private const string InitializationStrategyPostfix = "Initialization";
        #endregion data members

        #region configuration of in-component service creation strategies
        private static IEnumerable<Func<string, string, object>> _serviceCreationStrategies;

        /// <summary>
        /// Ordered chain tried by GetServiceComponent; the first delegate that returns non-null
        /// wins, so the cache is consulted before metadata. Each delegate takes the interface full
        /// name and the optional argument.
        /// </summary>
        private static IEnumerable<Func<string, string, object>> ServiceCreationStrategies
        {
            get
            {
                if (_serviceCreationStrategies == null)
                {
                    // EnsureInitialized publishes exactly one list even if two threads race past
                    // the null check. The factory may run twice, but only one result is kept.
                    LazyInitializer.EnsureInitialized(ref _serviceCreationStrategies, () =>
                        new List<Func<string, string, object>> {
                            CreateServiceInstanceFromTypeInfoCache,
                            CreateServiceInstanceFromMetadata,
                            CreateServiceInstanceFromReflection
                        }
                    );
                }

                return _serviceCreationStrategies;
            }
        }

        private static IEnumerable<Func<string, string, object>> _dtoCreationStrategies;

        /// <summary>
        /// Chain used by GetDto: the cache first, then a scan of the DTO assembly, which also fills
        /// the cache for the next call.
        /// </summary>
        private static IEnumerable<Func<string, string, object>> DtoCreationStrategies
        {
            get
            {
                if (_dtoCreationStrategies == null)
                {
                    LazyInitializer.EnsureInitialized(ref _dtoCreationStrategies, () =>
                        new List<Func<string, string, object>> {
                            CreateDtoInstanceFromTypeInfoCache,
                            CreateDtoInstanceFromReflection
                        }
                    );
                }

                return _dtoCreationStrategies;
            }
        }
        #endregion configuration of in-component service creation strategies

        #region metadata / cache data members
        private static DmsServiceProviderMetadata _serviceMetadata;

        /// <summary>
        /// Metadata is read once on first access and reused for the life of the process. Its
        /// entries are later changed in place (ServiceType, Environment, PlugInLocation), so the
        /// same objects carry resolved values into later lookups.
        /// </summary>
        private static DmsServiceProviderMetadata ServiceMetadata
        {
            get
            {
                if (_serviceMetadata == null)
                {
                    LazyInitializer.EnsureInitialized(ref _serviceMetadata, () =>
                        DmsServiceProviderMetadata.DeserializeServiceMetadata());
                }

                return _serviceMetadata;
            }
        }

        private static IDictionary<string, DmsServiceProviderTypeInfo> _serviceTypeInfoCache;

        /// <summary>
        /// Maps MakeCacheKey(key, argument) to a type info whose ServiceType is known, so the first
        /// strategy can skip assembly loading and attribute scans. It is written only inside the
        /// locked lookups, by AddToTypeInfoCache and CreateDtoInstanceFromReflection.
        /// </summary>
        private static IDictionary<string, DmsServiceProviderTypeInfo> ServiceTypeInfoCache
        {
            get
            {
                if (_serviceTypeInfoCache == null)
                {
                    LazyInitializer.EnsureInitialized(ref _serviceTypeInfoCache, () =>
                        new Dictionary<string, DmsServiceProviderTypeInfo>());
                }

                return _serviceTypeInfoCache;
            }
        }

        private static DmsServiceContainer _serviceCache;

        /// <summary>
        /// Holds the instances handed out by GetService, one per cache key, so repeated GetService
        /// calls for the same interface and argument return the same object.
        /// </summary>
        private static DmsServiceContainer ServiceCache
        {
            get
            {
                if (_serviceCache == null)
                {
                    LazyInitializer.EnsureInitialized(ref _serviceCache, () =>
                        new DmsServiceContainer());
                }

                return _serviceCache;
            }
        }
        #endregion metadata / cache data members

        #region DFL environment manager
        private static IDflEnvironmentManager _dflEnvironmentManager;

        /// <summary>
        /// The environment manager is itself resolved through GetService, so the service chain
        /// creates it and the instance cache shares it. While that call returns null, the field
        /// stays null and every access tries again.
        /// </summary>
        private static IDflEnvironmentManager DflEnvironmentManager
        {
            get
            {
                if (_dflEnvironmentManager == null)
                {
                    _dflEnvironmentManager = DmsServiceProvider
                        .GetService<IDflEnvironmentManager>();
                }

                return _dflEnvironmentManager;
            }
        }
        #endregion DFL environment manager

        #region service creation strategies
        #region service creation strategy functions
        /// <summary>
        /// creates a service instance from a typed cache
        /// </summary>
        private static object CreateServiceInstanceFromTypeInfoCache(string key, string argument)
        {
            // Returns a new instance on every hit, because only the Type is cached and not the
            // object. A missing entry, a null entry or an entry without ServiceType yields null,
            // so the chain moves on to the next strategy.
            object serviceInstance = null;

            // 1. guards
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null> or empty!");
            }

            // 2. create instance from cache
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateServiceInstanceFromTypeInfoCache,
                key))
            {
                // The key must match the one AddToTypeInfoCache stores. With argument "X", key
                // "Ns.IFoo" becomes "Ns.IFoo_X"; without an argument it stays "Ns.IFoo".
                string cacheKey = MakeCacheKey(key, argument);
                if (ServiceTypeInfoCache.ContainsKey(cacheKey))
                {
                    recorderScope.RecordInformation("Cache-hit for {0}", cacheKey);

                    var serviceTypeInfo = ServiceTypeInfoCache[cacheKey];
                    if (serviceTypeInfo != null &&
                        serviceTypeInfo.ServiceType != null)
                    {
                        recorderScope.RecordInformation("Creating instance based on cache-type...");
                        serviceInstance = DmsBuilder.CreateInstance(serviceTypeInfo.ServiceType);
                    }
                    else
                    {
                        recorderScope.RecordInformation("Cache-element is <null>" +
                            " / type is <null>");
                    }
                }

                recorderScope.SetScopeReturnValue(serviceInstance);
            }

            return serviceInstance;
        }

        /// <summary>
        /// creates a service instance based on service-metadata.
        /// <remarks>first an assembly-location is searched for in metadata. 
        /// then the given assembly is loaded via that location.
        /// then the service-type is searched for in metadata, again.
        /// from that retrieved type the service-instance is created, finally.</remarks>
        /// </summary>
        private static object CreateServiceInstanceFromMetadata(string key, string argument)
        {
            // The metadata lookup needs an exact, case-sensitive match on both key and argument.
            // On success, CreateServiceInstance dispatches on the environment. For NET types the
            // Type it finds is fed back into the type-info cache, so the next call for the same
            // key is served by the first strategy.
            object serviceInstance = null;

            // using create instance from metadata...
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateServiceInstanceFromMetadata,
                key))
            {
                DmsServiceProviderTypeInfo serviceTypeInfo = 
                    GetServiceTypeInfoFromMetadata(key, argument);

                if (serviceTypeInfo != null)
                {
                    recorderScope.RecordInformation("serviceTypeInfo retrieved from metadata");
                    serviceInstance = CreateServiceInstance(serviceTypeInfo);
                }
                else
                {
                    recorderScope.RecordInformation("NO serviceTypeInfo present in metadata");
                }
            }

            return serviceInstance;
        }

        private static object CreateServiceInstanceFromReflection(string key, string argument)
        {
            return null;
        }

        /// <summary>
        /// creates a dto instance from a typed cache
        /// </summary>
        private static object CreateDtoInstanceFromTypeInfoCache(string key, string argument)
        {
            // Same lookup as the service cache strategy, but the new instance is wrapped before it
            // is returned.
            object serviceInstance = null;

            // 1. guards
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null> or empty!");
            }

            // 2. create instance from cache
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateDtoInstanceFromTypeInfoCache,
                key))
            {
                string cacheKey = MakeCacheKey(key, argument);
                if (ServiceTypeInfoCache.ContainsKey(cacheKey))
                {
                    recorderScope.RecordInformation("Cache-hit for {0}", cacheKey);

                    var serviceTypeInfo = ServiceTypeInfoCache[cacheKey];
                    if (serviceTypeInfo != null &&
                        serviceTypeInfo.ServiceType != null)
                    {
                        recorderScope.RecordInformation("Creating instance based on cache-type...");
                        serviceInstance = DmsBuilder.CreateInstance(serviceTypeInfo.ServiceType);

                        // Callers receive the transparent proxy of a DmsDtoProxy built over the
                        // instance and its concrete type, not the instance itself. The reflection
                        // strategy wraps its result in the same way.
                        serviceInstance = new DmsDtoProxy(serviceInstance,
                            serviceInstance.GetType()).GetTransparentProxy();
                    }
                    else
                    {
                        recorderScope.RecordInformation("Cache-element is <null>" +
                            " / type is <null>");
                    }
                }

                recorderScope.SetScopeReturnValue(serviceInstance);
            }

            return serviceInstance;
        }

        // returns new instance of typeinfo (plus check for existence!)
        private static object CreateDtoInstanceFromReflection(string key, string context)
        {
            // Any exception raised while finding the assembly, scanning types or building the
            // instance is recorded and swallowed. The caller then gets null instead of an
            // exception.
            object serviceInstance = null;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateDtoInstanceFromReflection,
                "{0} | {1}", key, context))
            {
                try
                {
                    // After the scan, the type info is stored under the same key the cache
                    // strategy reads. The next GetDto for this interface and context is then
                    // looked up in the cache instead of rescanning the assembly.
                    var serviceTypeInfo = GetDtoTypeInfo(key, context);
                    if (serviceTypeInfo != null)
                    {
                        serviceInstance = DmsBuilder.CreateInstance(serviceTypeInfo.ServiceType);
                        serviceInstance = new DmsDtoProxy(serviceInstance, serviceInstance.GetType())
                            .GetTransparentProxy();
                    }

                    // add an instance of type info to cache!!!
                    ServiceTypeInfoCache.Add(MakeCacheKey(key, context), serviceTypeInfo);
                    recorderScope.RecordInformation("DTO-type-info added to cache");
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.ServiceProviderModule.CreateDtoInstanceFromReflection,
                        ex);
                }
            }

            return serviceInstance;
        }

        /// <summary>
        /// gets the DTO type info
        /// </summary>
        private static DmsServiceProviderTypeInfo GetDtoTypeInfo(string key, string context)
        {
            // Prefers a DTO assembly that is already loaded and loads it from disk only when none
            // is found. The chosen assembly is then scanned for the type whose DmsDtoAttribute
            // names the interface and the context.
            DmsServiceProviderTypeInfo result = null;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetDtoTypeInfo,
                "{0} | {1}", key, context))
            {
                Assembly dtoAssembly = GetDtoAssembly();
                if (dtoAssembly == null)
                {
                    dtoAssembly = LoadDtoAssembly();
                }

                // When neither step yields an assembly, the scan below throws on the null
                // reference. CreateDtoInstanceFromReflection records that exception and returns
                // null.
                result = GetDtoTypeInfoFromAssembly(dtoAssembly, key, context);

                recorderScope.SetScopeReturnValue(result != null ? "OK" : "<null>");
            }

            return result;
        }

        /// <summary>
        /// gets DTO assembly from current AppDomain
        /// </summary>
        private static Assembly GetDtoAssembly()
        {
            Assembly result;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GetDtoAssembly))
            {
                AppDomain appDomain = AppDomain.CurrentDomain;
                try
                {
                    // Matches on the simple name only, ignoring case and version. SingleOrDefault
                    // throws if that name is loaded more than once; the catch then reports null,
                    // so the caller loads the assembly from disk instead.
                    result = appDomain.GetAssemblies().
                        Where(assembly =>
                            string.Equals(assembly.GetName().Name, DtoAssemblyName, StringComparison.OrdinalIgnoreCase)).
                            SingleOrDefault();

                    recorderScope.SetScopeReturnValue(result != null ? result.GetName().Name : "<null>");
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.ServiceProviderModule.GetDtoAssembly,
                        ex);
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// gets the dto assembly in case it could not be found in current AppDomain
        /// by loading it from configured ProgPath by means of the global assembly loader
        /// </summary>
        private static Assembly LoadDtoAssembly()
        {
            Assembly result;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.LoadDtoAssembly))
            {
                // DmsConfigDb supplies the program path configured for component K0005199, and
                // DmsAssemblyLoader loads the DTO assembly by name from that path.
                result = DmsAssemblyLoader.LoadAssembly(DtoAssemblyName,
                    DmsConfigDb.GetComponentProgPath(
                        DmsComponentId.K0005199.ToString()));
            }

            return result;
        }

        private static DmsServiceProviderTypeInfo GetDtoTypeInfoFromAssembly(Assembly dtoAssembly, string key, string context)
        {
            DmsServiceProviderTypeInfo result = null;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GetDtoTypeInfoFromAssembly,
                "{0} | {1}", key, context))
            {
                // Only public exported types are scanned, and only attributes declared directly on
                // each type (inherit is false). A type matches when its attribute names the
                // interface by full name and carries the same context, both ignoring case. A null
                // context matches only a null attribute context, since string.Equals(null, "") is
                // false.
                Type[] exportedTypes = dtoAssembly.GetExportedTypes();
                foreach (Type type in exportedTypes)
                {
                    DmsDtoAttribute[] dtoTypeAttributes = (DmsDtoAttribute[])
                        type.GetCustomAttributes(typeof(DmsDtoAttribute), false);

                    foreach (DmsDtoAttribute attribute in dtoTypeAttributes)
                    {
                        if (string.Equals(attribute.DtoInterfaceType.FullName, key, StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(attribute.Context, context, StringComparison.OrdinalIgnoreCase))
                        {
                            result = new DmsServiceProviderTypeInfo {
                                ServiceType = type,
                                Argument = context,
                                AssemblyName = dtoAssembly.GetName().Name
                            };

                            // The first match wins: this break leaves the attribute loop, and the
                            // check below then leaves the type loop.
                            break; // break attribute
                        }
                    }

                    if (result != null)
                    {
                        break; // break type
                    }
                }

                recorderScope.SetScopeReturnValue(result != null ? result.ServiceType.Name : "<null>");
            }

            return result;
        }
        #endregion service creation strategy functions

        #region helper methods
        /// <summary>
        /// gets the service type info
        /// </summary>
        private static DmsServiceProviderTypeInfo GetServiceTypeInfoFromMetadata(string key, string argument)
        {
            // Key and argument must match exactly and case-sensitively, and a null argument
            // matches only entries whose Argument is null. SingleOrDefault returns null when
            // nothing matches but throws when the metadata holds two entries for the same key and
            // argument.
            return ServiceMetadata.TypeInfos.
                Where(typeInfo =>
                    string.Equals(typeInfo.Key, key, StringComparison.Ordinal) &&
                    string.Equals(typeInfo.Argument, argument, StringComparison.Ordinal)).
                    SingleOrDefault();
        }

        /// <summary>
        /// Stores the resolved Type on the metadata entry itself and caches that same object. An
        /// existing key is left untouched, so the first type resolved for a key stays cached. A
        /// null type info or a null type does nothing.
        /// </summary>
        private static void AddToTypeInfoCache(DmsServiceProviderTypeInfo serviceTypeInfo, Type serviceType)
        {
            if (serviceTypeInfo != null)
            {
                using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                    OpCodes.ServiceProviderModule.AddToTypeInfoCache,
                    serviceTypeInfo.Key))
                {
                    if (serviceType != null)
                    {
                        serviceTypeInfo.ServiceType = serviceType;

                        string cacheKey = MakeCacheKey(serviceTypeInfo.Key, serviceTypeInfo.Argument);
                        if (!ServiceTypeInfoCache.ContainsKey(cacheKey))
                        {
                            ServiceTypeInfoCache.Add(cacheKey, serviceTypeInfo);
                            recorderScope.RecordInformation("cache entry for key {0} added",
                                cacheKey);
                        }
                    }
                }
            }
        }

        private static string MakeCacheKey(string key, string argument)
        {
            // Builds the key shared by the type-info cache and the instance cache, and an empty
            // key throws. Null and empty arguments both drop the suffix, so GetService<IFoo>() and
            // GetService<IFoo>("") share one cached instance.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null> or empty");
            }

            // Example: key "Ns.IFoo" with argument "Initialization" gives
            // "Ns.IFoo_Initialization". The separator is a single underscore with no spaces.
            return string.IsNullOrEmpty(argument) ?
                key :
                string.Format("{0}_{1}", key, argument);//do not add blank!!!
        }
        #endregion helper methods
        #endregion service creation strategies

        #region service provider methods
        /// <summary>
        /// gets a service component of the given type
        /// using the default factory-method for creating
        /// </summary>
        public static TService GetServiceComponent<TService>(string argument = null)
            where TService : class
        {
            // Never caches the instance. Every call runs the chain and, on a cache or metadata hit
            // for a NET type, builds a new object. The lookup key is the full name of TService.
            TService service = null;
            using (DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetServiceComponent,
                argument))
            {
                lock (LockObject)
                {
                    foreach (var serviceCreationStrategy in ServiceCreationStrategies)
                    {
                        // Because of the as-cast, a strategy result of an unrelated type counts as
                        // a miss and the next strategy is tried.
                        service = serviceCreationStrategy(typeof(TService).FullName, argument)
                            as TService;
                        if (service != null)
                        {
                            break;//no more checks needed
                        }
                    }//foreach                        
                }
            }

            return service;
        }

        /// <summary>
        /// gets a service component of the given type
        /// using the default factory-method for creating
        /// </summary>
        public static object GetServiceComponent(Type serviceType, string argument = null)
        {
            // Unlike the generic overload, any non-null result is returned without a type check
            // against serviceType.
            object service = null;

            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType", "serviceType is <null>");
            }

            using (DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetServiceComponent,
                "{0} | {1}", serviceType.Name, argument))
            {
                lock (LockObject)
                {
                    foreach (var serviceCreationStrategy in ServiceCreationStrategies)
                    {
                        service = serviceCreationStrategy(serviceType.FullName, argument);
                        if (service != null)
                        {
                            break;//no more checks needed
                        }
                    }//foreach                        
                }
            }

            return service;
        }

        /// <summary>
        /// gets and returns a service of the given type.
        /// <remarks>in simple cases creates a new one, else returns an existing one.</remarks>
        /// </summary>
        public static TService GetService<TService>(ref TService target, string argument = null)
            where TService : class
        {
            // Fills the caller's field only when it is null, then returns it. EnsureInitialized
            // writes the field atomically, so concurrent callers end up with the same instance. It
            // throws InvalidOperationException when the factory returns null, so a service that
            // cannot be resolved surfaces here as an exception, not as null.
            if (target == null)
            {
                target = LazyInitializer.EnsureInitialized(ref target, () =>
                    DmsServiceProvider.GetService<TService>(argument));
            }

            return target;
        }

        /// <summary>
        /// gets a service of the given type.
        /// <remarks>in simple cases creates a new one, else returns an existing one.</remarks>
        /// </summary>
        public static TService GetService<TService>(string argument = null)
            where TService : class
        {
            // Returns one shared instance per interface and argument. The first call creates it
            // through GetServiceComponent and stores it in ServiceCache; later calls return the
            // stored object. A null result is not stored, so the next call tries to create it
            // again.
            TService service;

            using (IRecorderScope recorderScope =  DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetService,
                argument))
            {
                string cacheKey = MakeCacheKey(typeof(TService).FullName, argument);
                // The check and the add run under one lock, so two threads cannot both create and
                // store an instance for the same key.
                lock (LockObject)
                {
                    if (ServiceCache.ContainsServiceInstance(cacheKey))
                    {
                        service = ServiceCache.GetServiceInstance(cacheKey) as TService;
                        recorderScope.RecordInformation("service TAKEN from cache!");
                    }
                    else
                    {
                        service = GetServiceComponent<TService>(argument);

                        recorderScope.RecordInformation("NEW service created");

                        if (service != null)//if null we don't want to cache this null!
                        {
                            ServiceCache.AddServiceInstance(cacheKey, service);
                            recorderScope.RecordInformation("ADDED to cache");
                        }
                    }
                }

                recorderScope.RecordInformation("service = {0}",
                    service != null ? service.ToString() : "<null");
            }

            return service;
        }

        /// <summary>
        /// gets a service of the given type.
        /// <remarks>in simple cases creates a new one, else returns an existing one.</remarks>
        /// </summary>
        public static object GetService(Type serviceType, string argument = null)
        {
            // Uses the same ServiceCache and key format as the generic overload.
            // GetService(typeof(IFoo)) and GetService<IFoo>() therefore return the same cached
            // instance.
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType", "serviceType is <null>");
            }

            object service;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetService,
                argument))
            {
                string cacheKey = MakeCacheKey(serviceType.FullName, argument);
                lock (LockObject)
                {
                    if (ServiceCache.ContainsServiceInstance(cacheKey))
                    {
                        service = ServiceCache.GetServiceInstance(cacheKey);
                        recorderScope.RecordInformation("service TAKEN from cache!");
                    }
                    else
                    {
                        service = GetServiceComponent(serviceType, argument);

                        recorderScope.RecordInformation("NEW service created (based on info)");

                        if (service != null)//don't cache null!
                        {
                            ServiceCache.AddServiceInstance(cacheKey, service);
                            recorderScope.RecordInformation("ADDED to cache");
                        }
                    }
                }

                recorderScope.RecordInformation("service = {0}",
                    service != null ? service.ToString() : "<null");
            }

            return service;
        }

        /// <summary>
        /// gets an instance of the COM server related to the given proxy type.
        /// </summary>
        public static object GetLegacyComServerInstance(Type typeOfProxy)
        {
            // The program ID comes from the DmsLegacyProgIdAttribute on the proxy type. A missing
            // attribute, or a failure while starting the server, gives null, and failures are
            // recorded rather than thrown. Only a null proxy type throws.
            object comInstance = null;

            if (typeOfProxy == null)
            {
                throw new ArgumentNullException("typeOfProxy", "type-info of proxy is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetLegacyComServerInstance,
                typeOfProxy.FullName))
            {
                try
                {
                    string legacyProgId = GetLegacyProgIdFromComProxyType(typeOfProxy);
                    if (!string.IsNullOrEmpty(legacyProgId))
                    {
                        comInstance = CreateComInstanceFromProgId(legacyProgId);
                    }
                    else
                    {
                        recorderScope.RecordInformation("NO legacyProgId!");
                    }
                }
                catch (Exception excp)
                {
                    DmsRecorder.RecordError(OpCodes.ServiceProviderModule.GetLegacyComServerInstance,
                        excp);
                }
            }

            return comInstance;
        }

        /// <summary>
        /// gets an instance of the COM server related to the given proxy type.
        /// </summary>
        public static object GetLegacyComServerInstance(string progId)
        {
            // Works like the proxy-type overload but takes the program ID directly. An empty ID
            // throws, while an unknown or failing ID is recorded and yields null.
            object comInstance = null;

            if (string.IsNullOrEmpty(progId))
            {
                throw new ArgumentNullException("progId", "progId is <null> or empty!");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetLegacyComServerInstance,
                progId))
            {
                try
                {
                    comInstance = CreateComInstanceFromProgId(progId);
                    recorderScope.RecordInformation("COM-server isntantiated.");
                }
                catch (Exception excp)
                {
                    DmsRecorder.RecordError(OpCodes.ServiceProviderModule.GetLegacyComServerInstance,
                        excp);
                }
            }

            return comInstance;
        }

        /// <summary>
        /// gets a dto of the given type.
        /// </summary>
        public static TDto GetDto<TDto>(string context = null)
            where TDto : class
        {
            // Delegates to the non-generic GetDto. The result is cast with as, so a result that is
            // not a TDto comes back as null.
            TDto dataTransferObject;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetDto,
                typeof(TDto).Name))
            {
                dataTransferObject = GetDto(typeof(TDto), context) as TDto;

                recorderScope.SetScopeReturnValue(dataTransferObject != null ?
                    dataTransferObject.GetType().Name : "<null>");
            }

            return dataTransferObject;
        }

        /// <summary>
        /// gets a dto of the given type.
        /// </summary>
        public static TDto GetDto<TDto>(IDictionary<string, string> creationParams, string context = null)
            where TDto : class
        {
            // After creation, the DTO is initialized with the given parameters outside the
            // provider lock. InitializeDto throws ArgumentNullException when no DTO was found, so
            // this overload throws where the parameterless overload returns null.
            TDto dataTransferObject;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetDto,
                typeof(TDto).Name))
            {
                dataTransferObject = GetDto(typeof(TDto), context) as TDto;
                InitializeDto(typeof(TDto), dataTransferObject, creationParams);

                recorderScope.SetScopeReturnValue(dataTransferObject != null ?
                    dataTransferObject.GetType().Name : "<null>");
            }

            return dataTransferObject;
        }

        /// <summary>
        /// gets a dto of the given type.
        /// </summary>
        public static object GetDto(Type typeOfDto, string context = null)
        {
            // Each call yields a new proxied instance; only the type info is cached. The lock
            // covers the whole chain, so the cache write in the reflection strategy cannot
            // interleave with another lookup.
            object dataTransferObject = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto", "typeOfDto is <null>!");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetDto,
                typeOfDto.Name))
            {
                lock (LockObject)
                {
                    foreach (var creationStrategy in DtoCreationStrategies)
                    {
                        dataTransferObject = creationStrategy(typeOfDto.FullName, context);
                        if (dataTransferObject != null)
                        {
                            break;//no more checks needed
                        }
                    }//foreach                        
                }

                recorderScope.SetScopeReturnValue(dataTransferObject != null ?
                    dataTransferObject.GetType().Name : "<null>");
            }

            return dataTransferObject;
        }
        #endregion service provider methods

        #region service creation methods
        /// <summary>
        /// creates the service component instance
        /// </summary>
        private static object CreateServiceInstance(DmsServiceProviderTypeInfo serviceTypeInfo)
        {
            // The NET default is written back into the shared metadata entry, so later calls see
            // it already set. Matching is case-sensitive: an environment of "net", or any unknown
            // value, returns null and the chain moves on.
            object serviceInstance = null;

            using (DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateServiceInstance,
                serviceTypeInfo.Key))
            {
                if (string.IsNullOrEmpty(serviceTypeInfo.Environment))
                {
                    serviceTypeInfo.Environment = EnvironmentDotNet;
                }

                if (string.Equals(serviceTypeInfo.Environment, EnvironmentDotNet, StringComparison.Ordinal))
                {
                    serviceInstance = CreateNetServiceInstance(serviceTypeInfo);
                }
                else
                if (string.Equals(serviceTypeInfo.Environment, EnvironmentDfl, StringComparison.Ordinal))
                {
                    serviceInstance = CreateDflServiceInstance(serviceTypeInfo);
                }
            }

            return serviceInstance;
        }

        /// <summary>
        /// creates the net environment service component instance
        /// </summary>
        private static object CreateNetServiceInstance(DmsServiceProviderTypeInfo serviceTypeInfo)
        {
            // Resolves the assembly named in the metadata, loading it from AssemblyLocation if
            // needed, then scans it for the service type. A missing assembly gives null rather
            // than an exception.
            object serviceInstance = null;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateNetServiceInstance,
                serviceTypeInfo.Key))
            {
                Assembly serviceAssembly = GetServiceAssembly(
                    serviceTypeInfo.AssemblyName, serviceTypeInfo.AssemblyLocation);

                if (serviceAssembly != null)
                {
                    serviceInstance = CreateTheServiceInstance(serviceTypeInfo, serviceAssembly);
                }
                else
                {
                    recorderScope.RecordInformation("service-assembly NOT loaded!");
                }
            }

            return serviceInstance;
        }

        /// <summary>
        /// creates the dfl environment service component instance
        /// </summary>
        private static object CreateDflServiceInstance(DmsServiceProviderTypeInfo serviceTypeInfo)
        {
            // The steps run in a fixed order: an optional security guard, registration of a
            // component plug-in, then a first lookup. Only if that lookup returns null and allows
            // further search is the configured plug-in loaded and the lookup tried once more. No
            // ServiceType is set here, so DFL services never enter the type-info cache.
            object serviceInstance = null;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateDflServiceInstance,
                serviceTypeInfo.Key))
            {
                bool guardPositive = true;
                if (serviceTypeInfo.NukoRequired)
                {
                    // When NukoRequired is set and GuardSecurityPlugin returns false, nothing is
                    // registered or loaded and the method returns null.
                    guardPositive = DflEnvironmentManager.GuardSecurityPlugin();
                }

                if (guardPositive)
                {
                    // this is the registration part before the actual retrieval
                    GuardConfiguredComponentPlugIn(serviceTypeInfo);

                    bool continueSearch;
                    // Through continueSearch, the manager reports whether the provider should keep
                    // trying. If it returns false with a null instance, no plug-in is loaded and
                    // null is returned.
                    serviceInstance = DflEnvironmentManager.
                        GetService(serviceTypeInfo.Key, out continueSearch);

                    recorderScope.RecordInformation("continueSearch = {0}", continueSearch);

                    // The retry after loading ignores the new value of continueSearch and returns
                    // whatever the second lookup gives.
                    if (serviceInstance == null && continueSearch)
                    {
                        // this is the actual retrieval part
                        // prerequisite is an already registered componentPlugIn

                        if (!string.IsNullOrEmpty(serviceTypeInfo.PlugInName) &&
                            !string.IsNullOrEmpty(serviceTypeInfo.PlugInLocation))
                        {
                            // TriggerLoadOfDflPlugIn rejects an empty name or location, and the
                            // surrounding check already excludes both.
                            TriggerLoadOfDflPlugIn(serviceTypeInfo);
                            serviceInstance = DflEnvironmentManager.
                                GetService(serviceTypeInfo.Key, out continueSearch);
                        }
                        else
                        {
                            recorderScope.RecordInformation("NO plugin-info given! (service is <null>)");
                        }
                    }
                }

                recorderScope.SetScopeReturnValue(serviceInstance != null ?
                    serviceInstance.ToString() : "<null>");
            }

            return serviceInstance;
        }

        /// <summary>
        /// guards that the configuration in service-metadata of a component-plugin is registered in DFL!
        /// </summary>
        private static void GuardConfiguredComponentPlugIn(DmsServiceProviderTypeInfo serviceTypeInfo)
        {
            // Only entries whose PlugInType parses to ComponentPlugIn are registered with the
            // manager. Every other value, including an empty one, maps to AssemblyPlugIn and is
            // skipped here; TriggerLoadOfDflPlugIn loads those later.
            if (serviceTypeInfo == null)
            {
                throw new ArgumentNullException("serviceTypeInfo", "serviceTypeinfo is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GuardConfiguredComponentPlugIn,
                serviceTypeInfo.PlugInType))
            {
                var plugInType = GetDflPlugInType(serviceTypeInfo.PlugInType);

                recorderScope.RecordInformation(plugInType.ToString());

                if (plugInType == DflPlugInType.ComponentPlugIn)
                {
                    DflEnvironmentManager.GuardComponentPlugIn(serviceTypeInfo.PlugInName, serviceTypeInfo.PlugInLocation);
                }
            }
        }

        /// <summary>
        /// loads the configured DFL plugin in case it has to be loaded
        /// </summary>
        private static void TriggerLoadOfDflPlugIn(DmsServiceProviderTypeInfo serviceTypeInfo)
        {
            // Resolves tokens in the plug-in location and writes the result back into the shared
            // metadata entry, so later calls pass the already resolved path. It then asks the
            // manager to load the plug-in with its parsed type.
            if (serviceTypeInfo == null)
            {
                throw new ArgumentNullException("serviceTypeInfo", "serviceTypeInfo is <null>!");
            }

            if (string.IsNullOrEmpty(serviceTypeInfo.PlugInName))
            {
                throw new ArgumentException("serviceTypeInfo.PlugInName is <null>!");
            }

            if (string.IsNullOrEmpty(serviceTypeInfo.PlugInLocation))
            {
                throw new ArgumentException("serviceTypeInfo.PlugInLocation is <null>!");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.TriggerLoadOfDflPlugIn,
                "{0} | {1}", serviceTypeInfo.PlugInName, serviceTypeInfo.PlugInLocation))
            {
                DflPlugInType plugInType = GetDflPlugInType(serviceTypeInfo.PlugInType);

                // resolve tokens in path if necessary
                serviceTypeInfo.PlugInLocation = DmsTokenResolver
                    .ResolveTokens(serviceTypeInfo.PlugInLocation);

                DflEnvironmentManager.LoadPlugIn(serviceTypeInfo.PlugInName,
                    serviceTypeInfo.PlugInLocation, plugInType);

                recorderScope.RecordInformation("plugin '{0}' loaded.", serviceTypeInfo.PlugInName);
            }
        }

        /// <summary>
        /// converts the enum-value name to an enumerated type
        /// </summary>
        private static DflPlugInType GetDflPlugInType(string plugInTypeText)
        {
            // Enum.IsDefined with a string checks member names case-sensitively. "ComponentPlugIn"
            // parses, but "componentplugin" or a numeric string such as "1" does not. Empty,
            // unknown and None all fall back to AssemblyPlugIn, so this method never returns None.
            var result = DflPlugInType.None;

            if (!string.IsNullOrEmpty(plugInTypeText) &&
                Enum.IsDefined(typeof(DflPlugInType), plugInTypeText))
            {
                // convert text to enum type
                result = (DflPlugInType)Enum.Parse(typeof(DflPlugInType), plugInTypeText);
            }

            if (result == DflPlugInType.None)
            {
                result = DflPlugInType.AssemblyPlugIn;
            }

            return result;
        }

        private static Assembly GetServiceAssembly(string assemblyName, string location)
        {
            Assembly serviceAssembly;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GetServiceAssembly,
                assemblyName))
            {
                // Unlike the DTO lookup, this compares the full display name of each assembly.
                // Metadata must therefore give name, version, culture and public key token for an
                // already loaded assembly to be reused; otherwise DmsAssemblyLoader loads it from
                // the location. SingleOrDefault throws when two loaded assemblies share the full
                // name.
                serviceAssembly = AppDomain.CurrentDomain.GetAssemblies().
                    Where(assembly =>
                        string.Equals(assembly.FullName, assemblyName, StringComparison.OrdinalIgnoreCase)).
                        SingleOrDefault();

                if (serviceAssembly == null)
                {
                    serviceAssembly = DmsAssemblyLoader.LoadAssembly(assemblyName, location);
                    // The return value is recorded only on the load path; when a loaded assembly
                    // is reused, the scope value stays unset.
                    recorderScope.SetScopeReturnValue(serviceAssembly);
                }
            }
            
            return serviceAssembly;
        }

        private static object CreateTheServiceInstance(DmsServiceProviderTypeInfo serviceTypeInfo, Assembly serviceAssembly)
        {
            // Unlike the DTO path, exceptions here are recorded and then rethrown, so a failing
            // type scan or constructor propagates out through GetServiceComponent and GetService.
            // When no type matches, null is returned and nothing is cached.
            object serviceInstance = null;

            if (serviceTypeInfo == null)
            {
                throw new ArgumentNullException("serviceTypeInfo", "serviceTypeInfo is <null>!");
            }

            if (serviceAssembly == null)
            {
                throw new ArgumentNullException("serviceAssembly", "serviceAssembly is <null>!");
            }

            using (DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.CreateTheServiceInstance,
                serviceTypeInfo.Key))
            {
                try
                {
                    Type serviceType = GetServiceType(serviceTypeInfo.Key, serviceTypeInfo.Argument, serviceAssembly);
                    if (serviceType != null)
                    {
                        // builder is using activator!
                        serviceInstance = DmsBuilder.CreateInstance(serviceType);
                        // Caching the type here lets CreateServiceInstanceFromTypeInfoCache serve
                        // the next request for this key and argument without reloading the
                        // assembly or rescanning it.
                        AddToTypeInfoCache(serviceTypeInfo, serviceType);
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.ServiceProviderModule.CreateTheServiceInstance,
                        ex);
                    throw;
                }
            }

            return serviceInstance;
        }

        /// <summary>
        /// gets the type of a service component from the given assembly 
        /// </summary>
        private static Type GetServiceType(string key, string argument, Assembly serviceAssembly)
        {
            // Matches exported types whose DmsServiceAttribute key equals the requested key,
            // ignoring case. With an argument, the attribute's Argument must also match, ignoring
            // case. Without one, any attribute with the key matches, whatever its Argument.
            Type serviceType = null;

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null> or empty!");
            }

            if (serviceAssembly == null)
            {
                throw new ArgumentNullException("serviceAssembly", "serviceAssembly is <null>!");
            }

            using (IRecorderScope serviceTypeScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GetServiceType,
                key))
            {
                Type[] exportedClasses = serviceAssembly.GetExportedTypes();
                foreach (Type type in exportedClasses)
                {
                    object[] serviceAttributes = type.GetCustomAttributes(typeof(DmsServiceAttribute), false);

                    if (serviceAttributes.Length != 0)
                    {
                        foreach (DmsServiceAttribute serviceAttribute in serviceAttributes)
                        {
                            if (serviceAttribute.Key.Equals(key, StringComparison.OrdinalIgnoreCase))
                            {
                                if (!string.IsNullOrEmpty(argument))
                                {
                                    if (string.Equals(argument, serviceAttribute.Argument, StringComparison.OrdinalIgnoreCase))
                                    {
                                        serviceType = type;
                                        serviceTypeScope.RecordInformation(
                                            "service-type {0} found" +
                                            " WITH argument {1}!", type.FullName, argument);
                                            // This break leaves only the attribute loop. Scanning
                                            // continues over the remaining types, so when several
                                            // types match, the last one found is returned.
                                            break;
                                    }
                                }
                                else
                                {
                                    serviceType = type;
                                    serviceTypeScope.RecordInformation(
                                        "service-type {0} found" +
                                        " WITHOUT argument!", type.FullName);
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            return serviceType;
        }



        private static void InitializeDto(Type dtoInterfaceType, object dataTransferObject,
            IDictionary<string, string> creationParams)
        {
            // Only DTOs that implement IInitializable are touched. They first receive the raw
            // creation parameters; then a strategy resolved for the DTO's interface type, if one
            // exists, may initialize them further. Without a registered strategy, the parameters
            // are stored and nothing else happens.
            if (dtoInterfaceType == null)
            {
                throw new ArgumentNullException("dtoInterfaceType", "dtoInterfaceType is <null>");
            }

            if (dataTransferObject == null)
            {
                throw new ArgumentNullException("dataTransferObject", "dataTransferObject is <null>");
            }

            using (DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.InitializeDto,
                "{0} | {1}", dtoInterfaceType.Name, dataTransferObject.GetType().Name))
            {
                // use inititalization strategy
                var dataTransferObjectWithInit = dataTransferObject as IInitializable;
                if (dataTransferObjectWithInit != null)
                {
                    dataTransferObjectWithInit.SetCreationParams(creationParams);
                    IInitializationStrategy initializationStrategy =
                        GetInitializationStrategy(dtoInterfaceType);
                    if (initializationStrategy != null)
                    {
                        initializationStrategy.InitializeInstance(
                            dataTransferObject, creationParams);
                    }
                }
            }
        }

        private static IInitializationStrategy GetInitializationStrategy(Type dtoInterfaceType)
        {
            if (dtoInterfaceType == null)
            {
                throw new ArgumentNullException("dtoInterfaceType", "dtoInterfaceType instance is <null>");
            }

            IInitializationStrategy retVal;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.LiveRecording,
                OpCodes.ServiceProviderModule.GetInitializationStrategy,
                dtoInterfaceType.Name))
            {
                // The strategy is looked up as a service under the interface name with the
                // argument Initialization, for example key Ns.IOrder_Initialization. It is kept in
                // the instance cache, so one strategy object serves every DTO of that interface.
                retVal = GetService(dtoInterfaceType, InitializationStrategyPostfix) 
                    as IInitializationStrategy;

                recorderScope.RecordInformation(retVal != null ? 
                    retVal.GetType().Name : "<null>");
            }

            return retVal;
        }
        #endregion service creation methods

        #region COM instance methods
        /// <summary>
        /// gets the legacy COM server program ID from the given COM-proxy type
        /// </summary>
        private static string GetLegacyProgIdFromComProxyType(Type typeOfProxy)
        {
            // Reads only a DmsLegacyProgIdAttribute declared directly on the proxy type. No
            // attribute yields null. More than one makes SingleOrDefault throw, which the public
            // caller records and turns into a null instance.
            string legacyProgId = null;

            if (typeOfProxy == null)
            {
                throw new ArgumentNullException("typeOfProxy", "typeOfProxy is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.GetLegacyProgIdFromComProxyType,
                typeOfProxy.FullName))
            {
                // get custom attribute DmsLegacyProgIdAttribute
                var legacyProgIdAttribute = typeOfProxy.
                    GetCustomAttributes(typeof(DmsLegacyProgIdAttribute), false).
                    Where(attribute => attribute != null).
                    Select(attribute => attribute as DmsLegacyProgIdAttribute).
                    SingleOrDefault();

                if (legacyProgIdAttribute != null)
                {
                    legacyProgId = legacyProgIdAttribute.LegacyProgId;
                }
                else
                {
                    recorderScope.RecordInformation("legacyProgIdAttribute NOT found!");
                }

                recorderScope.SetScopeReturnValue(legacyProgId);
            }

            return legacyProgId;
        }

        private static object CreateComInstanceFromProgId(string legacyProgId)
        {
            // GetTypeFromProgID returns null for a program ID that is not registered, which gives
            // a null instance here. For a registered ID, Activator.CreateInstance starts or
            // connects to the COM server. The instance is held as dynamic, so the ToString call
            // used for recording is bound at run time.
            dynamic comInstance = null;

            if (string.IsNullOrEmpty(legacyProgId))
            {
                throw new ArgumentNullException("legacyProgId", "legacyProgId is <null> or empty!");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Performance,
                OpCodes.ServiceProviderModule.CreateComInstanceFromProgId,
                legacyProgId))
            {
                // get type of COM-server
                Type comServerType = Type.GetTypeFromProgID(legacyProgId);
                if (comServerType != null)
                {
                    // create instance of COM-server
                    comInstance = Activator.CreateInstance(comServerType);
                }
                else
                {
                    recorderScope.RecordInformation("NO type-info of COM-server!");
                }

                recorderScope.SetScopeReturnValue(comInstance != null ?
                    comInstance.ToString() : "<null>");
            }

            return comInstance;
        }
        #endregion COM instance methods
    }
}
