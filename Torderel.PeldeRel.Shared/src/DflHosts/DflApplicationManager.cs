/*
 * Manages the single in-process framework application behind the IApplicationManager service: it
 * is started on first demand and released on Terminate. Start either adopts the application that
 * EnvironmentSupport supplies, wrapping its root work item in a new functions provider, or, when
 * none is supplied, creates and runs its own DflRunnerApp. ApplicationHolder keeps whichever of
 * the two exists. Every service lookup, plug-in load and plug-in check prefers the runner
 * application and falls back to the functions provider. The public entry points call Start before
 * delegating, and Terminate stops the runner, disposes the holder and clears it, so the next call
 * starts from scratch.
 */
using System;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using OpCodes = Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.PeldeRel.Shared.PrivateInterfaces;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Collections;
using Torderel.Framework.Security;

namespace Torderel.PeldeRel.Shared.DflHosts
{
    /// <summary>
    /// works as representation of an dfl-application within this infrastructure
    /// </summary>
    internal sealed class ApplicationHolder : IDisposable
    {
        #region IDisposable impelementation

        /// <summary>
        /// implements IDisposable
        /// </summary>
        public void Dispose()
        {
            // Only the managed branch exists. Disposing just drops the holder's references and
            // does not dispose the application, the provider or the root work item.
            Dispose(true);
        }
        #endregion

        #region class data

        /// <summary>
        /// the current synchroniztion-context (the main synchronization context)
        /// </summary>
        private SynchronizationContext _synchronizationContext;

        #endregion

        #region dispose implementation

        /// <summary>
        /// disposes its resources
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // After this runs, both the cached context and the root work item are null, so a later
            // read of SynchronizationContext returns null instead of fetching the context again.
            if (disposing)
            {
                Application = null;
                FunctionsProvider = null;
                // Assigning through the property only clears the backing field, which is cleared
                // once more below after RootWorkItem is dropped.
                SynchronizationContext = null;
                RootWorkItem = null;
                _synchronizationContext = null;
            }
        }
        #endregion

        #region class properties

        /// <summary>
        /// the DFL-runner-application
        /// </summary>
        internal DflRunnerApp Application { get; set; }
        /// <summary>
        /// the current SynchronizationContext
        /// </summary>
        internal SynchronizationContext SynchronizationContext
        {
            get
            {
                // The context is fetched lazily from the root work item and cached. If the root
                // work item's context is still null, the fetch is tried again on the next read. A
                // holder that has only Application, with RootWorkItem unset, returns null unless a
                // value is set explicitly.
                if (_synchronizationContext == null && RootWorkItem != null)
                {
                    _synchronizationContext = RootWorkItem.MainSynchronizationContext;
                }
                return _synchronizationContext;
            }
            set { _synchronizationContext = value; }
        }
        /// <summary>
        /// the root-work-item
        /// </summary>
        internal WorkItem RootWorkItem { get; set; }
        /// <summary>
        /// the common providing-functions
        /// </summary>
        internal DflFunctionsProvider FunctionsProvider { get; set; }
        #endregion

    }
    /// <summary>
    /// represents the application-manager implementation based upon the property-set( and not yet upon config-files)
    /// </summary> 
    [DmsService(typeof(IApplicationManager))]
    [DmsService(typeof(IDflEnvironmentManager))]
    public sealed class ApplicationManager : IApplicationManager, IDflEnvironmentManager
    {
        #region IDflEnvironmentManager (the service provider's DFL route)

        object IDflEnvironmentManager.GetService(string key, out bool continueSearch)
        {
            continueSearch = true;
            return GetDflServiceFromKey(key, ref continueSearch);
        }

        void IDflEnvironmentManager.LoadPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType)
        {
            LoadDflPlugIn(plugInName, plugInLocation, plugInType);
        }

        #endregion

        #region class properties

        /// <summary>
        /// the current application instance
        /// </summary>
        private ApplicationHolder ApplicationInstance { get; set; }

        #endregion

        #region private methods(main methods)

        /// <summary>
        /// creates the application-thread-context
        /// </summary>
        private void CreateApplicationThreadContext()
        {
            // The scope records whether an application already existed. When one does, nothing
            // else happens.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.CreateApplicationThreadContext, (ApplicationInstance == null) ? @"NOT present" : @"PRESENT"))
            {
                if (ApplicationInstance == null)
                {
                    //
                    // create new DFL-thread-container
                    //
                    ApplicationInstance = new ApplicationHolder();

                    // The holder is assigned before the runner starts, so if starting throws, the
                    // catch in Start clears it again and the next call retries.
                    StartDflApplication(ApplicationInstance);
                    scope.RecordInformation(@"DFL-application STARTED...");
                }
            }
        }
        /// <summary>
        /// creates the application-representation
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        private void CreateApplicationRepresentation(object application)
        {
            // The environment-supplied application must be non-null. Its type decides where the
            // root work item comes from when the environment supplies none.
            if (application == null)
            {
                throw new ArgumentNullException("application", "NO application given");
            }
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.CreateApplicationRepresentation, application.ToString()))
            {
                // A root work item supplied by EnvironmentSupport takes precedence. The
                // application's own RootWorkItem is used only when that one is null.
                WorkItem rootWorkItem = EnvironmentSupport.WorkItem as WorkItem;
                // The casts are tried in order: Application<WorkItem>, then
                // Application<UIWorkItem>, then ApplicationBase<WorkItem>. Any other type is
                // recorded as an error and raises DmsInfrastructureException, even when the
                // environment already supplied a root work item.
                Application<WorkItem> applicationWorkItem = application as Application<WorkItem>;
                if (applicationWorkItem == null)
                {
                    Application<UIWorkItem> applicationUIWorkItem = application as Application<UIWorkItem>;
                    if (applicationUIWorkItem != null)
                    {
                        if (rootWorkItem == null) rootWorkItem = applicationUIWorkItem.RootWorkItem;
                    }
                    else
                    {
                        ApplicationBase<WorkItem> applicationBase = application as ApplicationBase<WorkItem>;
                        if (applicationBase != null)
                        {
                            if (rootWorkItem == null) rootWorkItem = applicationBase.RootWorkItem;
                        }
                        else
                        {
                            string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, @"specified application-type {0} is not supported", application);
                            DmsRecorder.RecordError(OpCodes.DflHostsModule.CreateApplicationRepresentation, message);
                            throw new DmsInfrastructureException(message);
                        }
                    }
                }
                else
                {
                    if (rootWorkItem == null) rootWorkItem = applicationWorkItem.RootWorkItem;
                }
                scope.RecordInformation(rootWorkItem != null ? rootWorkItem.ToString() : @"<null>");
                // If no root work item can be found, no holder is created, and the next call to
                // Start repeats the whole attempt. An existing holder is never replaced here.
                if (ApplicationInstance == null && rootWorkItem != null)
                {
                    //
                    // create new DFL-thread-container
                    //
                    ApplicationInstance = new ApplicationHolder();
                    ApplicationInstance.RootWorkItem = rootWorkItem;
                    // In this adopted mode Application stays null, so every later lookup and
                    // plug-in call goes through this functions provider.
                    ApplicationInstance.FunctionsProvider = new DflFunctionsProvider(rootWorkItem);
                }
            }
        }
        /// <summary>
        /// starts the DFL-application
        /// </summary>
        /// <param name="application"></param>
        private void StartDflApplication(ApplicationHolder application)
        {
            // A null holder is ignored. The runner is stored in the holder before Run, so the
            // holder keeps the reference even if Run throws.
            if (application != null)
            {
                application.Application = new DflRunnerApp();
                application.Application.Run();
            }
        }
        /// <summary>
        /// called to terminate the DFL-application
        /// </summary>
        private void TerminateDflApplication()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.TerminateDflApplication))
            {
                // Callers must ensure ApplicationInstance is non-null; Terminate checks this
                // first. Only a runner application that this manager created is terminated
                // explicitly.
                if (ApplicationInstance.Application != null)
                {
                    ApplicationInstance.Application.TerminateApplication();
                }
                else if (ApplicationInstance.FunctionsProvider != null)
                {
                    // 
                    // nothing special to do here, because the wrapped WorkItem owns another WorkItem as lifetime-manger
                    // so the method 'Dipose' is called and cleanup will be done!
                    //
                    scope.RecordInformation(@"NOTHING");
                }
                else
                {
                    scope.RecordInformation(@"WARNING: DFL-application is <null>!");
                }
            }
        }
        /// <summary>
        /// returns the given service by key(in the context of the dfl-runner)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private object GetDflService(string key)
        {
            // Returns null when neither an application nor a provider exists, or when the lookup
            // fails. Security exceptions are rethrown; other lookup exceptions are recorded and not rethrown.
            object service = null;
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", @"service-key is <null>!");
            }

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GetDflService, key))
            {
                try
                {
                    if (ApplicationInstance != null && ApplicationInstance.Application != null)
                    {
                        service = ApplicationInstance.Application.GetServiceFromKey(key);
                    }
                    else if (ApplicationInstance != null && ApplicationInstance.FunctionsProvider != null)
                    {
                        service = ApplicationInstance.FunctionsProvider.GetServiceFromKey(key);
                    }
                    else
                    {
                        scope.RecordInformation(@"WARNING: NO DFL-application (<null>!)");
                    }
                    // Only the service's ToString text, or <null>, is attached to the scope, not
                    // the object itself.
                    scope.SetScopeReturnValue((service != null) ? service.ToString() : @"<null>");
                }
                catch (FrameworkSecurityException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.GetDflService, exception);
                }
            }
            return service;
        }
        /// <summary>
        /// called to ensure the DFL-security-plugIn
        /// </summary>
        /// <returns></returns>
        private bool EnsureSecurityPlugIn()
        {
            bool result;

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GetDflService))
            {
                // Nothing is caught here, so failures from either ensure call propagate to
                // GuardSecurityPlugin. With neither application nor provider, the result is false
                // instead of an exception.
                if (ApplicationInstance != null && ApplicationInstance.Application != null)
                {
                    result = ApplicationInstance.Application.EnsureSecurityPlugIn();
                }
                else if (ApplicationInstance != null && ApplicationInstance.FunctionsProvider != null)
                {
                    result = ApplicationInstance.FunctionsProvider.EnsureSecurityPlugIn();
                }
                else
                {
                    scope.RecordInformation(@"WARNING: NO DFL-application (<null>!)");
                    result = false;
                }
                scope.SetScopeReturnValue(result);
            }
            return result;
        }
        /// <summary>
        /// called to ensure the DFL-component-plugIn
        /// </summary>
        /// <param name="plugInName"></param>
        /// <param name="plugInLocation"></param>
        /// <returns></returns>
        private void EnsureComponentPlugIn(string plugInName, string plugInLocation)
        {
            if (String.IsNullOrEmpty(plugInName))
            {
                throw new ArgumentNullException("plugInName", "NO plugInName given");
            }
            if (String.IsNullOrEmpty(plugInLocation))
            {
                throw new ArgumentNullException("plugInLocation", "NO plugInLocation given");
            }
            // Unlike the security check, having neither application nor provider is an error here,
            // raised as DmsInfrastructureException instead of a false result.
            if (ApplicationInstance.Application != null)
            {
                ApplicationInstance.Application.EnsureComponentPlugIn(plugInName, plugInLocation);
            }
            else if (ApplicationInstance.FunctionsProvider != null)
            {
                ApplicationInstance.FunctionsProvider.EnsureComponentPlugIn(plugInName, plugInLocation);
            }
            else
            {
                throw new DmsInfrastructureException(@"NO application or functions-proivder!!");
            }
        }
        #endregion

        #region IApplicationManager impelementation

        #region methods

        /// <summary>
        /// executes the given action within the desktop
        /// </summary>
        /// <param name="action"></param>
        public void Execute(Action action)
        {
            // The action runs directly on the calling thread with no synchronization context, and
            // its exceptions reach the caller.
            action();
        }
        /// <summary>
        /// ensures the provided application and return the service, if found
        /// (if the returned object/service is registered by the DflApplication, it is a managed object, try not to dispos the instance on you!)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="continueSearch"></param>
        /// <returns></returns>
        public object GetDflServiceFromKey(string key, ref bool continueSearch)
        {
            object service = null;
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", @"NO service-key-specified");
            }
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GetDflServiceFromKey, key))
            {
                try
                {
                    // The application is started on demand, so a lookup can be the first call made
                    // on this manager.
                    Start();

                    service = this.GetDflService(key);
                }
                catch (FrameworkSecurityException exception)
                {
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.GetDflServiceFromKey, exception);
                    // A FrameworkSecurityException clears continueSearch, which tells the caller
                    // to stop searching. Every other outcome leaves the flag as the caller set it.
                    continueSearch = false;
                }
                catch (Exception exception)
                {
                    // don't register well known system-exceptions of .Net: DmsExceptionHelper will return true
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        // Exceptions that the helper classifies as system exceptions are rethrown
                        // without being recorded. All others are recorded, and the method returns
                        // null.
                        throw;
                    }
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.GetDflServiceFromKey, exception);
                }
                // The scope gets the service's text, or <null> when the lookup failed or found
                // nothing.
                scope.SetScopeReturnValue((service != null) ? service.ToString() : @"<null>");
            }
            return service;
        }
        /// <summary>
        /// loads the specified DFL-plugIn
        /// </summary>
        /// <param name="plugInName"></param>
        /// <param name="plugInLocation"></param>
        /// <param name="plugInType">specifies if it is a component or security-plugin</param>
        public void LoadDflPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType)
        {
            // Unlike the runner's LoadPlugIn, the name and location are validated here, before the
            // application is started.
            if (String.IsNullOrEmpty(plugInName))
            {
                throw new ArgumentNullException("plugInName", "plugInName is <null> or 'empty'.");
            }
            if (String.IsNullOrEmpty(plugInLocation))
            {
                throw new ArgumentNullException("plugInLocation", "plugInLocation is <null> or 'empty'.");
            }
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.LoadDflPlugIn, "{0} | {1}", plugInName, plugInLocation))
            {
                try
                {
                    // Failures in Start, such as an unsupported environment application, are
                    // recorded and swallowed below along with load failures, so after validation
                    // this method reports problems only through the recorder.
                    Start();

                    if (ApplicationInstance.Application != null)
                    {
                        ApplicationInstance.Application.LoadPlugIn(plugInName, plugInLocation, plugInType);
                    }
                    else if (ApplicationInstance.FunctionsProvider != null)
                    {
                        ApplicationInstance.FunctionsProvider.LoadPlugIn(plugInName, plugInLocation, plugInType);
                    }
                    else
                    {
                        // Without an application or a provider the load is skipped and a warning
                        // is recorded, not an error.
                        DmsRecorder.RecordWarning(Reasons.Technical, OpCodes.DflHostsModule.LoadDflPlugIn, null, @"NO DFL-application (<null>)!");
                    }
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.LoadDflPlugIn, exception);
                }
            }
        }
        /// <summary>
        /// starts the application (if not already started)
        /// </summary>
        public void Start()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.Start))
            {
                // Once a holder exists, later calls only open and close the recording scope and
                // change nothing.
                if (ApplicationInstance == null)
                {
                    try
                    {
                        // When the environment supplies no application, this manager creates and
                        // runs its own runner. Otherwise the supplied application is wrapped.
                        if (EnvironmentSupport.DflApplication == null)
                        {
                            CreateApplicationThreadContext();
                        }
                        else
                        {
                            CreateApplicationRepresentation(EnvironmentSupport.DflApplication);
                        }
                    }
                    catch
                    {
                        // A failed start leaves no half-built holder, so the next call starts
                        // over. The original exception is rethrown to the caller.
                        ApplicationInstance = null;
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// terminates the DFL-application
        /// </summary>
        public void Terminate()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.Terminate))
            {
                // Terminating when there is no holder has no effect, so repeated calls do nothing
                // after the first.
                if (ApplicationInstance != null)
                {
                    TerminateDflApplication();
                    // The runner is terminated while the holder still references it, then the
                    // holder's references are dropped. Clearing ApplicationInstance lets a later
                    // Start create a fresh application.
                    ApplicationInstance.Dispose();
                    ApplicationInstance = null;
                }
            }
        }
        #endregion

        #region DflHost Security

        /// <summary>
        /// demands DFL-security-plugin
        /// </summary>
        /// <returns></returns>
        public bool GuardSecurityPlugin()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GuardSecurityPlugin))
            {
                try
                {
                    //
                    // start & ensure...
                    //
                    Start();
                    // Returns false when neither application nor provider exists. Unlike the
                    // service lookup, exceptions from Start or from the check are recorded and
                    // rethrown.
                    return EnsureSecurityPlugIn();
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.GuardSecurityPlugin, exception);
                    throw;
                }
            }
        }
        /// <summary>
        /// demands DFL-component-plugin
        /// </summary>
        /// <param name="plugInName"></param>
        /// <param name="plugInLocation"></param>
        public void GuardComponentPlugIn(string plugInName, string plugInLocation)
        {
            // Arguments are checked before the scope opens, so invalid arguments are not recorded
            // and do not start the application.
            if (String.IsNullOrEmpty(plugInName))
            {
                throw new ArgumentNullException("plugInName", "NO plugInName given");
            }
            if (String.IsNullOrEmpty(plugInLocation))
            {
                throw new ArgumentNullException("plugInLocation", "NO plugInLocation given");
            }
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GuardComponentPlugIn, "{0} | {1}", plugInName, plugInLocation))
            {
                try
                {
                    //
                    // start & ensure...
                    //
                    Start();
                    // A missing application or provider surfaces as DmsInfrastructureException
                    // from EnsureComponentPlugIn, and it is recorded and rethrown here like any
                    // other failure.
                    EnsureComponentPlugIn(plugInName, plugInLocation);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.GuardComponentPlugIn, exception);
                    throw;
                }
            }
        }
        #endregion

        #endregion
    }
}
