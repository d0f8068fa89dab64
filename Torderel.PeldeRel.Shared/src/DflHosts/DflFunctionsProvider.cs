/*
 * Resolves services and plug-ins through the root work item given at construction, fetching what
 * it needs from that work item's Services collection on every call. A service is found by turning
 * a type name into a Type, first from the keys registered in the services collection and then from
 * the type catalog, and then fetching the instance registered under that type. Plug-ins are added
 * to the plug-in manager's collection only when their name is not yet listed, after which the
 * manager activates plug-ins. The security check loads the framework security plug-in if it is
 * absent and then authenticates the current thread's user unless the principal is already a
 * NukoPrincipal. The plug-in and security methods record failures under their trace code and turn
 * most of them into DmsInfrastructureException.
 */
using System;
using System.Linq;
using System.Threading;

using Torderel.Framework.Collections;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Security;
using Torderel.Framework.WorkItemModel;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.Shared.DflHosts
{
    /// <summary>
    /// Keeps no state besides the work item and caches no service, so every call sees whatever the
    /// services collection holds at that moment.
    /// </summary>
    internal sealed class DflFunctionsProvider
    {
        #region c'tor

        internal DflFunctionsProvider(WorkItem rootWorkItem)
        {
            RootWorkItem = rootWorkItem;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns the instance registered for the type whose full name equals key ignoring case,
        /// or null when neither source knows such a type or no instance is registered. Example: key
        /// "ns.ifoo" matches a registered key type Ns.IFoo, so the result is
        /// RootWorkItem.Services.Get(typeof(Ns.IFoo)).
        /// </summary>
        internal object GetServiceFromKey(string key)
        {
            object service = null;

            // Empty is rejected like null, both with ArgumentNullException and before the scope
            // opens, so such calls leave no trace entry.
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key", "NO service-key given (<null>)!");

            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, DflHostsModule.FunctionGetServiceFromKey, key))
            {
                // Registered keys are tried first, so a type already in the services collection
                // wins over whatever the catalog maps the same name to.
                Type serviceType = GetServiceTypeFromServicesCollection(key);

                if (serviceType == null)
                {
                    // Consulted only on a miss; it yields an interface whose full name equals key,
                    // a registered interface type as it stands, or null.
                    serviceType = GetServiceTypeFromTypeCatalog(key);
                }

                if (serviceType != null)
                {
                    scope.RecordInformation("service-type {0}", serviceType.Name);

                    // The instance always comes from the services collection, even for a type
                    // found only in the catalog; the scope records <null> when no instance comes
                    // back.
                    service = RootWorkItem.Services.Get(serviceType);

                    scope.SetScopeReturnValue(service != null ? service.ToString() : "<null>");
                }
                else
                {
                    scope.RecordInformation("type {0} NOT found in services-collection", key);
                }
            }

            return service;
        }

        /// <summary>
        /// Dispatches on the plug-in type; the location is passed on as given, without the token
        /// resolution that EnsureComponentPlugIn applies.
        /// </summary>
        internal void LoadPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, DflHostsModule.FunctionLoadPlugIn, "{0} | {1} | {2}", plugInName, plugInLocation, plugInType))
            {
                try
                {
                    var plugInManager = RootWorkItem.Services.Get<IPlugInManager>();
                    // A missing plug-in manager is only recorded, so the call returns normally
                    // without loading anything, whereas the Ensure methods throw in that case.
                    if (plugInManager != null)
                    {
                        // A DflPlugInType value other than these two matches no case, and the call
                        // does nothing.
                        switch (plugInType)
                        {
                            case DflPlugInType.Assembly:
                                LoadAssemblyPlugIn(plugInManager, plugInName, plugInLocation);
                                break;
                            
                            case DflPlugInType.Component:
                                LoadComponentPlugIn(plugInManager, plugInName, plugInLocation);
                                break;
                        }
                    }
                    else
                    {
                        scope.RecordInformation("could NOT get the plugin-manager!");
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the ArgumentNullException the helpers throw for an
                    // empty name or location, is recorded and replaced by an exception that
                    // carries only the plug-in name, not the original exception.
                    DmsRecorder.RecordError(DflHostsModule.FunctionLoadPlugIn, ex);

                    throw new DmsInfrastructureException("could not load specified plugin " + plugInName);
                }
            }
        }

        /// <summary>
        /// Returns true when the principal is already a NukoPrincipal or authentication completed,
        /// and false when authentication threw FrameworkSecurityException; failures while loading
        /// the plug-in throw instead.
        /// </summary>
        internal Boolean EnsureSecurityPlugIn()
        {
            Boolean securityManagerInitialized;
            // The load phase records under this code (12), while the authentication phase records
            // under FunctionEnsureSecurityPlugIn (45).
            var opCode = DflHostsModule.EnsureSecurityPlugIn;

            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, opCode, default(String)))
            {
                try
                {
                    var plugInManager = RootWorkItem.Services.Get<IPlugInManager>();
                    if (plugInManager != null)
                    {
                        // Loading is skipped once the name is listed, so repeated calls do no
                        // further work in this phase.
                        if (!plugInManager.PlugIns.Contains("Torderel.Framework.Security"))
                        {
                            // Ladeeinstruktion durchführen
                            plugInManager.LoadPlugIn("Torderel.Framework.Security");
                            // Alle noch fehlenden PlugIns entsprechend der eigenen Vorgaben laden
                            plugInManager.ActivatePlugIns();
                        }
                    }
                    else
                        throw new DmsInfrastructureException("could NOT get plugin-manager!");
                }
                catch (Exception ex)
                {
                    // System exceptions are tested first, so they leave unrecorded and unwrapped.
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    DmsRecorder.RecordError(opCode, ex);

                    // A DmsInfrastructureException, such as the missing-manager one above, is
                    // recorded and then rethrown as it is, so it is never wrapped twice.
                    if (DmsExceptionHelper.IsOfType<DmsInfrastructureException>(ex))
                        throw;

                    throw new DmsInfrastructureException("could not load Torderel.Framework.Security", ex);
                }

                try
                {
                    // Thread.CurrentPrincipal belongs to the calling thread, so this decision is
                    // made per thread.
                    if (!(Thread.CurrentPrincipal is NukoPrincipal))
                    {
                        // When no authentication service is registered, AuthenticateUser returns
                        // without authenticating and the flag is still set to true.
                        AuthenticateUser();

                        securityManagerInitialized = true;

                        scope.RecordInformation("Authenticateuser did succeed!");
                    }
                    else
                    {
                        scope.RecordInformation("ALREADY NukoPrincipal");

                        securityManagerInitialized = true;
                    }
                }
                catch (FrameworkSecurityException)
                {
                    // A rejected authentication shows only in the false return value; it is
                    // neither recorded nor rethrown.
                    securityManagerInitialized = false;
                }
                catch (Exception ex)
                {
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    DmsRecorder.RecordError(DflHostsModule.FunctionEnsureSecurityPlugIn, ex);

                    if (DmsExceptionHelper.IsOfType<DmsInfrastructureException>(ex))
                        throw;

                    throw new DmsInfrastructureException("ERROR in EnsureSecurityPlugIn", ex);
                }
            }
            return securityManagerInitialized;
        }

        /// <summary>
        /// Loads a component plug-in unless one with that name is already listed; tokens in the
        /// location are resolved only when a load is actually needed.
        /// </summary>
        internal void EnsureComponentPlugIn(string plugInName, string plugInLocation)
        {
            if (string.IsNullOrEmpty(plugInName))
                throw new ArgumentNullException("plugInName", "NO plugInName given");
            if (string.IsNullOrEmpty(plugInLocation))
                throw new ArgumentNullException("plugInLocation", "NO plugInLocation given");

            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, DflHostsModule.FunctionEnsureComponentPlugIn, "{0} | {1}", plugInName, plugInLocation))
            {
                try
                {
                    var plugInManager = RootWorkItem.Services.Get<IPlugInManager>();

                    if (plugInManager != null)
                    {
                        // Überprüfen, ob PlugIn schon geladen wurde
                        if (!plugInManager.PlugIns.Contains(plugInName))
                        {
                            // The resolved value replaces the parameter, so both the trace entry
                            // and the load use the resolved location.
                            plugInLocation = DmsTokenResolver.ResolveTokens(plugInLocation);
                            scope.RecordInformation("resolved: {0}", plugInLocation);

                            // Laden des PlugIns
                            LoadComponentPlugIn(plugInManager, plugInName, plugInLocation);

                            scope.RecordInformation("plugin {0} loaded!", plugInName);
                        }
                        else
                        {
                            scope.RecordInformation("plugin {0} ALREADY loaded", plugInName);
                        }
                    }
                    else
                        throw new DmsInfrastructureException("NO plugin-manager (<null>)");
                }
                catch (Exception ex)
                {
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    DmsRecorder.RecordError(DflHostsModule.FunctionEnsureComponentPlugIn, ex);

                    // Unlike EnsureSecurityPlugIn, every non-system exception, the missing-manager
                    // DmsInfrastructureException included, is wrapped again with the original as
                    // inner exception.
                    throw new DmsInfrastructureException("could not load component-plugin", ex);
                }
            }
        }

        #endregion
        #region Properties

        private WorkItem RootWorkItem { get; set; }

        #endregion
        #region private Methods

        #region GetServiceType-methods

        /// <summary>
        /// Maps key through the catalog and, for a class, swaps in the interface it implements
        /// whose full name equals key ignoring case. Example: key "Ns.IFoo" registered to Ns.Foo,
        /// which implements Ns.IFoo, gives typeof(Ns.IFoo); if Foo implements no interface of that
        /// name, the result is null.
        /// </summary>
        private Type GetServiceTypeFromTypeCatalog(string key)
        {
            Type serviceType = null;

            using (var scope = DmsRecorder.RecordScope(Reasons.DETAILS, DflHostsModule.GetServiceTypeFromTypeCatalog, key))
            {
                var typeCatalog = RootWorkItem.Services.Get<ITypeCatalog>();

                if (typeCatalog != null)
                {
                    serviceType = typeCatalog.GetRegisteredType(key);

                    if (serviceType != null && !serviceType.IsInterface)
                    {
                        scope.RecordInformation("retrieve interface from implementation-type '{0}'", serviceType.FullName);

                        // SingleOrDefault gives null when no interface matches and throws
                        // InvalidOperationException when two names differ only in case.
                        serviceType = serviceType.GetInterfaces().Where<Type>(interfaceType =>
                            string.Equals(interfaceType.FullName, key, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                    }
                }
                else
                {
                    scope.RecordInformation("type-catalog is <null>!");
                }

                scope.SetScopeReturnValue(serviceType != null ? serviceType.Name : "<null>");
            }

            return serviceType;
        }

        /// <summary>
        /// Compares key with the full names of the services collection's Type keys, ignoring case,
        /// and returns the matching key or null.
        /// </summary>
        private Type GetServiceTypeFromServicesCollection(string key)
        {
            Type serviceType;
            var opCode = DflHostsModule.GetServiceTypeFromServicesCollection;

            using (var scope = DmsRecorder.RecordScope(Reasons.DETAILS, opCode, key))
            {
                // Two key types whose full names differ only in case make SingleOrDefault throw
                // InvalidOperationException, which reaches the caller of GetServiceFromKey
                // unchanged.
                serviceType = RootWorkItem.Services.Where(serviceDescription => serviceDescription.Key.FullName.Equals(key, StringComparison.OrdinalIgnoreCase)).Select(serviceDescription => serviceDescription.Key).SingleOrDefault();

                scope.SetScopeReturnValue(serviceType != null ? serviceType.Name : "<null>");
            }
            return serviceType;
        }

        #endregion
        #region load plugins

        /// <summary>
        /// Adds a component plug-in entry and activates plug-ins; for a name already listed nothing
        /// is added, so a different location in a later call has no effect.
        /// </summary>
        private void LoadComponentPlugIn(IPlugInManager plugInManager, string plugInName, string plugInLocation)
        {
            if (plugInManager == null)
                throw new ArgumentNullException("plugInManager", "plugInManager is <null>!"); 
            if (string.IsNullOrEmpty(plugInName))
                throw new ArgumentNullException("plugInName", "plugInName is <null>!");
            if (string.IsNullOrEmpty(plugInLocation))
                throw new ArgumentNullException("plugInLocation", "plugInLocation is <null>!");

            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, DflHostsModule.FunctionLoadComponentPlugIn, "{0} | {1} | {2}", plugInManager, plugInName, plugInLocation))
            {
                //Plugininstruktion für Plugin anlegen
                var plugInInfo = new ComponentPlugIn(plugInName, plugInName, plugInLocation);
                // This check repeats the one in EnsureComponentPlugIn because LoadPlugIn calls
                // here without checking first.
                if (!plugInManager.PlugIns.Contains(plugInName))
                {
                    // Plugin hinzufügen
                    plugInManager.PlugIns.Add(plugInInfo);
                    // PlugIn laden!
                    plugInManager.ActivatePlugIns();

                    scope.RecordInformation("plugin {0} LOADED!", plugInName);
                }
                else
                {
                    scope.RecordInformation("plugin {0} ALREADY loaded!", plugInName);
                }
            }
        }

        /// <summary>
        /// Works like LoadComponentPlugIn with an assembly entry; only the name is checked, so an
        /// assembly and a component plug-in sharing a name cannot both be added.
        /// </summary>
        private void LoadAssemblyPlugIn(IPlugInManager plugInManager, string plugInName, string plugInLocation)
        {
            if (plugInManager == null)
                throw new ArgumentNullException("plugInManager", "plugInManager is <null>!");
            if (string.IsNullOrEmpty(plugInName))
                throw new ArgumentNullException("plugInName", "plugInName is <null>!");
            if (string.IsNullOrEmpty(plugInLocation))
                throw new ArgumentNullException("plugInLocation", "plugInLocation is <null>!");

            using (var scope = DmsRecorder.RecordScope(Reasons.INTERNALS, DflHostsModule.FunctionLoadAssemblyPlugIn, "{0} | {1} | {2}", plugInManager, plugInName, plugInLocation))
            {
                // Plugin-Instruction für Plugin anlegen..
                var plugInInfo = new AssemblyPlugIn(plugInName, plugInName, plugInLocation);

                if (!plugInManager.PlugIns.Contains(plugInName))
                {
                    // Plugin hinzufügen
                    plugInManager.PlugIns.Add(plugInInfo);
                    // PlugIn laden!
                    plugInManager.ActivatePlugIns();

                    scope.RecordInformation("plugin {0} LOADED!", plugInName);
                }
                else
                {
                    scope.RecordInformation("plugin {0} ALREADY loaded!", plugInName);
                }
            }
        }

        #endregion
        #region AuthenticateUser

        /// <summary>
        /// Whatever Authenticate throws, FrameworkSecurityException included, reaches
        /// EnsureSecurityPlugIn unchanged.
        /// </summary>
        private void AuthenticateUser()
        {
            var service = RootWorkItem.Services.Get<IAuthenticationService>(true);
            if (service != null)
            {
                service.Authenticate();
            }
        }

        #endregion

        #endregion
    }
}
