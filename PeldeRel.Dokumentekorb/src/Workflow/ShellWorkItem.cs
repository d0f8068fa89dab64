/*
 * Runs the document tray's start-up sequence once the shell has been handed over. It first makes
 * sure that no other instance runs in the same Windows session; if one does, it brings that window
 * to the front and shuts down. It then reports this process to the application launcher. When
 * started by the launcher, it also takes over the launcher's start parameters and passes them to
 * the start-parameters manager. Only after that does it run the diagnostics work item, refresh the
 * presentations, and create and run the main document tray work item, with the shell workspace
 * briefly exposed as a dependency. Every failure path ends in a controlled shutdown with exit code
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using PeldeRel.Dokumentekorb.Business;
using PeldeRel.Dokumentekorb.Interface.Common;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.AppLauncher;
using Torderel.Framework.AppLauncher.Model;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Security;
using Torderel.Framework.ServiceBus.Contracts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Dokumentekorb.Workflow
{
    internal sealed class Namespace
    {
        public Namespace()
        { }

        /// <summary>
        /// Holds the name of this type's namespace and is used as the trace category throughout
        /// this file and by the launcher.
        /// </summary>
        public static string TraceCategory = typeof( Namespace ).Namespace;
    }

    [WorkItem( typeof( IShellWorkItem ) )]
    public sealed class ShellWorkItem : UIWorkItem, IShellWorkItem
    {
        private readonly IPresentationManager presentationManager;

        private IAppLauncherWorkItem appLauncherWorkItem;

        IDocTrayStartParametersManager docTrayStartParametersManager;

        IDocTrayAccessManager _docTrayAccessManager;

        IMessageManager _messageManager;

        [InjectionConstructor]
        public ShellWorkItem( [ServiceDependency] IPresentationManager presentationManager )
        {
            this.presentationManager = presentationManager;
        }

        #region Properties

        /// <summary>
        /// Unlike the properties below, this one is not cached; it queries the services on every
        /// access.
        /// </summary>
        IWorkItemManager WorkItemManager
        {
            get
            {
                return Services.Get<IWorkItemManager>( true );
            }
        }

        IDocTrayStartParametersManager DocTrayStartParametersManager
        {
            get
            {
                // Looked up on first use and cached in the field, so later calls skip the service
                // lookup.
                return this.docTrayStartParametersManager
                       ?? (this.docTrayStartParametersManager = this.Services.Get<IDocTrayStartParametersManager>( true ));
            }
        }

        IDocTrayAccessManager DocTrayAccessManager
        {
            get 
            { 
                return _docTrayAccessManager
                       ?? (_docTrayAccessManager = this.Services.Get<IDocTrayAccessManager>( true ));
            }
        }

        IMessageManager MessageManager
        {
            get
            {
                return _messageManager
                       ?? (_messageManager = this.Services.Get<IMessageManager>( true ));
            }
        }
        #endregion Properties


        #region Methods

        /// <summary>
        /// Resolves the launcher work item type by its registered name, so there is no compile-time
        /// reference to it. The instance is created once and cached in the field. The method
        /// returns null when the type catalog or the type is missing. If AddNew yields something
        /// that is not IAppLauncherWorkItem, the field stays null and the next call tries to create
        /// it again.
        /// </summary>
        private IAppLauncherWorkItem GetAppLauncherWorkItem()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                ITypeCatalog typeCatalog = RootWorkItem.Services.Get<ITypeCatalog>();
                if( typeCatalog != null ) {
                    // App Launcher+
                    Type appLauncherWorkItemType = typeCatalog.GetRegisteredType( "Torderel.Framework.AppLauncher.Utilities.AppLauncherWorkItem" );
                    if( appLauncherWorkItemType != null ) {
                        if( appLauncherWorkItem == null )
                            appLauncherWorkItem = RootWorkItem.WorkItems.AddNew( appLauncherWorkItemType, "Torderel.Framework.AppLauncher.Utilities.AppLauncherWorkItem" ) as IAppLauncherWorkItem;
                        methodTrace.SetMethodReturnValue( appLauncherWorkItem );
                        return appLauncherWorkItem;
                    }
                }
                methodTrace.SetMethodReturnValue( null );
                return null;
            }
        }

        /// <summary>
        /// Start-up order matters. The single-instance and launcher handshake comes first and can
        /// stop everything. Diagnostics and the presentation refresh follow, and the main work item
        /// is created last.
        /// </summary>
        protected override void OnRunStarted()
        {
            using( Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                try
                {

                    base.OnRunStarted();

                    // A false result means either that another instance was found and shutdown was
                    // requested, or that the launcher handshake failed; in both cases the main
                    // work item is never created.
                    if( ! ApplauncherStart() )
                        return;

                    RunDiagnosticsCockpit();

                    presentationManager.UpdatePresentations();

                    Type dokumentekorbType = Services.Get<ITypeCatalog>().GetRegisteredType( "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem" );

                    if( dokumentekorbType != null )
                    {
                        // get rid of the "Add parameter from xml"-method, -> just register Service IWorkspace
                        WorkItem dokumentekorbWorkItem;
                        // The shell workspace is registered as an IWorkspace dependency only while
                        // the main work item is being built, so the new work item can resolve it
                        // during construction.
                        DependencyResolutionLocatorKey shellWorkspaceDependencyKey = this.Items.RegisterDependency( typeof( IWorkspace ), "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", Shell );
                        try
                        {
                            // If AddNew throws, the finally block still removes the temporary
                            // dependency and the exception reaches the handlers below. So when
                            // control reaches the null check, the variable has always been
                            // assigned.
                            dokumentekorbWorkItem = base.WorkItems.AddNew( dokumentekorbType, "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem" );
                            // register IWorkspace service so that is can be provided to WorkItems
                            this.RootWorkItem.WorkItems.RegisterDependency( dokumentekorbType, "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem", dokumentekorbWorkItem );
                        }
                        finally
                        {
                            // remove former added ServiceProvider
                            this.Items.UnregisterDependency( shellWorkspaceDependencyKey );
                        }
                        // The root work item registration happens before Run, so the instance can
                        // already be resolved by type while it runs.
                        if( dokumentekorbWorkItem != null )
                            dokumentekorbWorkItem.Run();
                    }
                    return;
                }
                catch( FrameworkSecurityException ex )
                {
                    Tracer.Error( "PeldeRel.Dokumentekorb.Launcher", ex );
                    // Every handled failure shuts down with exit code 0, after first reporting to
                    // the launcher when it started the process.
                    ShutDownApplicationAndProcessAppInfo( 0 );
                    return;
                }
                catch( ApplicationAccessDeniedException ex )
                {
                    Tracer.Error( "PeldeRel.Dokumentekorb.Launcher", ex );
                    ShutDownApplicationAndProcessAppInfo( 0 );
                    return;
                }
                catch( DocTrayAccessDeniedException ex ) // DTS009071068
                {
                    Tracer.Error( "PeldeRel.Dokumentekorb.Launcher", ex );
                    // Access denied for the document tray is the only failure that shows a user
                    // message before shutting down.
                    MessageManager.Show( this, "DKO00057" );
                    ShutDownApplicationAndProcessAppInfo( 0 );
                    return;
                }
                catch( Exception ex )
                {
                    ExceptionInfo.ShowException( "Dokumentenkorb", ex );
                    ShutDownApplicationAndProcessAppInfo( 0 );
                    return;
                }
            }
        }

        /// <summary>
        /// Shell must be set before Run, because OnRunStarted, which Run triggers, passes it as the
        /// workspace dependency.
        /// </summary>
        void IShellWorkItem.Run( IShellWorkspace shell )
        {
            this.Shell = shell;
            Run();
        }

        #endregion


        public IShellWorkspace Shell {get; private set;}

        void RunDiagnosticsCockpit() {
            try {
                // A missing diagnostics work item is skipped, and its errors are traced and
                // ignored unless they count as system exceptions, so diagnostics can never stop
                // start-up.
                var w = WorkItemManager.GetWorkItem<IDiagnosticsWorkItem>( this );
                w?.Run(null);
            }
            catch( Exception ex ) when ( !DocTrayExceptionHelper.IsSystemException( ex )  ) {
                Tracer.Error( Namespace.TraceCategory, "Error in RunDiagnosticsCockpit!" );
                Tracer.Error( Namespace.TraceCategory, ex );
            }
        }

        private bool ApplauncherStart() 
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                // When another instance is found it has already been activated, so this process
                // only shuts down.
                if( CheckRunningDokumentenkorb() )
                {
                    Tracer.Warning( Namespace.TraceCategory, "OnRunStarted: CheckRunningDokumentenkorb - CloseShell : Dokumentenkorb.exe already started!" );
                    ShutDownApplicationAndProcessAppInfo( 0 );
                    methodTrace.SetMethodReturnValue( false );
                    return false;
                }

                bool result;
                try
                {
                    // A launcher start takes over the launcher's application info and parameters;
                    // a direct start registers fresh application info instead.
                    if( IsStartedFromApplauncher() )
                        result = ProcessAppInfo();
                    else
                    {
                        // Update App Info, for extended commands like Send at Import
                        result = UpdateUpdateApplicationInfo();
                    }
                }
                catch( Exception ex )
                {
                    Tracer.Error( Namespace.TraceCategory, ex );
                    // Ordinary errors turn into a false result, which stops start-up with a
                    // shutdown call; system exceptions are rethrown to OnRunStarted's handlers.
                    result = false;
                    if( DocTrayExceptionHelper.IsSystemException( ex ) )
                        throw;
                }

                if( !result )
                    ShutDownApplicationAndProcessAppInfo( 0 );
        
                methodTrace.SetMethodReturnValue( result );
                return result;
            }
        }

        private void ShutDownApplicationAndProcessAppInfo( int exitCode )
        {
            using( Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this, exitCode ) )
            {
                // ProcessAppInfo kann bei Fehler an der AppLauncher+ Schnittstelle eine Exception auslösen
                //   --> Per catch behandeln, damit am Ende die Anwendung ordentlich beendet wird (mit exit(exitCode)).
                //       Ungehandelte Exceptions führen standardmäßig zu einem Abbruch mit exit(-532459699).
                try
                {
                    // Reports to the launcher before exiting, but only when it started this
                    // process. Errors there are traced and ignored, unless they are system
                    // exceptions, so the shutdown below still runs.
                    if( IsStartedFromApplauncher() )
                        ProcessAppInfo();
                }
                catch( Exception ex )
                {
                    Tracer.ErrorException( Namespace.TraceCategory, ex );
                    if( DocTrayExceptionHelper.IsSystemException( ex ) )
                        throw;
                }

                UtilityHelper.ShutDownApplication( exitCode );
            }
        }

       


        public static bool IsStartedFromApplauncher()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, null ) )
            {
                // GetCommandLineArgs puts the executable at index 0, so this matches exactly two
                // arguments, the first being "-applauncher" in any case. For example "app.exe
                // -applauncher X" gives length 3 and true; "app.exe -applauncher" gives length 2
                // and false. The method is static because the launcher's splash decision calls it
                // as well.
                string[] sCmdlineArgs  = Environment.GetCommandLineArgs();
                bool result = sCmdlineArgs != null && ( sCmdlineArgs.Length == 3 ) && sCmdlineArgs[ 1 ].ToLower( CultureInfo.CurrentCulture ).Equals( "-applauncher", StringComparison.CurrentCulture );
                methodTrace.SetMethodReturnValue( result );
                return result;
            }
        }

        //Start Dokumentenkorb without AppLauncher
        private bool UpdateUpdateApplicationInfo()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                // Returns false only when no launcher work item is available. Failures while
                // updating are traced and still give true, so the document tray starts anyway.
                var result = false;

                if( GetAppLauncherWorkItem() is IAppLauncherWorkItem appLauncherWorkItem )
                {
                    try
                    {
                        (appLauncherWorkItem as WorkItem)?.Run();

                        ApplicationInfo appInfo = null;
                        // Passing null makes CreateAndFillApplicationInfo build a new object with
                        // a fresh AppID, which comes back through the ref parameter.
                        CreateAndFillApplicationInfo( ref appInfo );

                        this.appLauncherWorkItem.UpdateApplicationInfo( appInfo );

                    }
                    catch( Exception ex )
                    {
                        Tracer.Error( Namespace.TraceCategory, "Error: ShellWorkItem.UpdateUpdateApplicationInfo - Ignore and Start Dokumentenkorb!" );
                        Tracer.Error( Namespace.TraceCategory, ex );
                        if( DocTrayExceptionHelper.IsSystemException( ex ) )
                            throw;
                    }
                    result = true;
                }
                methodTrace.SetMethodReturnValue( result );
                return result;
            }
        }

        private bool ProcessAppInfo()
        {
            // Declared outside the using block, so the value is returned after the trace scope has
            // closed.
            var result = false;
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                if( GetAppLauncherWorkItem() is IAppLauncherWorkItem appLauncherWorkItem )
                {
                    (appLauncherWorkItem as WorkItem)?.Run();

                    ApplicationInfo appInfo = appLauncherWorkItem.ApplicationInfo;
                    // When the launcher supplies no application info, nothing is initialized and
                    // false is returned.
                    if( appInfo != null ) {
                        Dictionary<string, string> parameterListToSave = new Dictionary<string, string>();

                        if( this.appLauncherWorkItem.ApplicationInfo.StartParameters != null
                            && this.appLauncherWorkItem.ApplicationInfo.StartParameters.Parameters != null ) {
                            // The start parameters are copied into a new dictionary, so adding
                            // AppId does not change the launcher's own collection. Dictionary.Add
                            // throws if the copied parameters already contain an AppId key, and
                            // that error goes to ApplauncherStart's handler.
                            parameterListToSave = new Dictionary<string, string>( this.appLauncherWorkItem.ApplicationInfo.StartParameters.Parameters );
                        }
                        parameterListToSave.Add( "AppId", appInfo.AppID.ToString() );

                        TargetProductivity targetProductivity = null;
                        if( this.appLauncherWorkItem.ApplicationInfo != null
                            && this.appLauncherWorkItem.ApplicationInfo.Productivity != null
                            && this.appLauncherWorkItem.ApplicationInfo.Productivity.TargetProductivities != null
                            && this.appLauncherWorkItem.ApplicationInfo.Productivity.TargetProductivities.Count > 0 ) {
                            // Only the first target productivity is used; with none present, null
                            // is passed on together with the parameters.
                            targetProductivity = this.appLauncherWorkItem.ApplicationInfo.Productivity.TargetProductivities[ 0 ];
                        }

                        // The existing object is passed in, so its AppID is kept, while its
                        // process data and productivity are overwritten.
                        CreateAndFillApplicationInfo( ref appInfo );

                        this.appLauncherWorkItem.UpdateApplicationInfo( appInfo );

                        DocTrayStartParametersManager.Init( targetProductivity, parameterListToSave );

                        result = true;
                    }
                }
                methodTrace.SetMethodReturnValue( result );
            }
            return result;
        }

        /// <summary>
        /// Takes a ref parameter so a null input can be replaced by a newly created object with a
        /// new AppID. Any Productivity already set is replaced by one that holds a single target
        /// productivity. This relies on the new InitialProductivity exposing a non-null
        /// TargetProductivities collection.
        /// </summary>
        private void CreateAndFillApplicationInfo( ref ApplicationInfo applicationInfo )
        {
            using( Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, applicationInfo ) )
            {
                if( applicationInfo == null ) {
                    applicationInfo = new ApplicationInfo();
                    applicationInfo.AppID = Guid.NewGuid();
                }
                applicationInfo.PID = CurrentProcessInfo.Id;
                // MainWindowHandle is read at call time, so it is zero if this process has no main
                // window yet.
                applicationInfo.Handle = CurrentProcessInfo.Process.MainWindowHandle;

                applicationInfo.Productivity = new InitialProductivity();
                var targetProductivity = new TargetProductivity( "710" );
                targetProductivity.CompId = "K0005210";
                targetProductivity.StartInfo = "Dokumentenkorb";
                applicationInfo.Productivity.TargetProductivities.Add( targetProductivity );
            }
        }

        /// <summary>
        /// Returns true only when another same-session instance exists, and brings that instance to
        /// the front as a side effect.
        /// </summary>
        bool CheckRunningDokumentenkorb()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                Tracer.Information( Namespace.TraceCategory, "Commandline: CheckRunningDokumentenkorb()" );
                var rightDokumentenkorb = FindExistingDokumentenkorbProcess();
                if( rightDokumentenkorb != null )
                {
                    ActivateExistingDokumentenkorb( rightDokumentenkorb );
                    methodTrace.SetMethodReturnValue( true );
                    return true;
                }
                methodTrace.SetMethodReturnValue( false );
                return false;
            }
        }

        Process FindExistingDokumentenkorbProcess()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this ) )
            {
                Process result = null;
                var processName = "Dokumentenkorb";
                //Find all process by Name
                var runningDKO = Process.GetProcessesByName( processName );
                if( runningDKO.Length > 0 )
                {
                    var currentProcess = CurrentProcessInfo.Process;

                    foreach( Process processInstance in runningDKO )
                    {
                        Tracer.Information( Namespace.TraceCategory, "Commandline: CheckRunningDokumentenkorb() Suche nach Dokumentenkorb" );
                        if( currentProcess.Id != processInstance.Id )
                        {
                            Tracer.Information( Namespace.TraceCategory, "Commandline: CheckRunningDokumentenkorb() anderer Prozess" );
                            // Processes in other Windows sessions, such as other users' logons on
                            // the same machine, are ignored, so each session can run its own
                            // instance. The first match is returned.
                            if( currentProcess.SessionId == processInstance.SessionId )
                            {
                                Tracer.Information( Namespace.TraceCategory, "Commandline: CheckRunningDokumentenkorb() gleiche Session" );
                                result = processInstance;
                                break;
                            }
                        }
                    }
                }
                methodTrace.SetMethodReturnValue( result );
                return result;
            }
        }

        private void ActivateExistingDokumentenkorb( Process process )
        {
            using( Tracer.TraceMethod( Level.Method, Namespace.TraceCategory, this, process ) )
            {
                if( process != null )
                {
                    // bring running instance of Dokumentenkorb to foreground
                    if( process.MainWindowHandle.ToInt32() > 0 )
                    {
                        Torderel.Framework.Interop.WinApi.WindowsMgt.Windowing.SetForegroundWindow( process.MainWindowHandle );
                        return;
                    }
                }
                Tracer.Information( Namespace.TraceCategory, "ActivateExistingDokumentenkorb: process is null OR process.MainWindowHandle.ToInt32() <=0" );
            }
        }

        #region [IShellWorkItem implementation]

        /// <summary>
        /// The explicit interface method only forwards to the base Activate.
        /// </summary>
        void IShellWorkItem.Activate()
        {
            base.Activate();
        }

        #endregion

    }
}
