/*
 * Starts the document tray desktop shell and decides whether to show a splash image while it
 * loads. Main builds the application, and command-line arguments are kept in a static field until
 * the root work item exists. At that point any plug-in key is copied into the root work item
 * state, the shell work item service is registered, and the shell workspace is centred. The splash
 * visualizer is set up only when the start is neither suppressed by a switch nor made from the
 * application launcher. The first time the shell workspace is shown, the splash setting is cleared
 * again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PeldeRel.Dokumentekorb.Workflow;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Security;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.Windows.Forms.Visualizers;
using PeldeRel.Dokumentekorb.Public;

namespace PeldeRel.Dokumentekorb.Launcher
{
    internal class Program : ShellApplication<UIWorkItem>
    {
      

        /// <summary>
        /// Static so that the constructor can store the raw arguments and
        /// OnRootWorkItemInitialized, which runs later inside Run, can read them.
        /// </summary>
        private static string[] arguments;

        private IShellWorkspace shellWorkspace;

        private Program( string[] args )
        {
            arguments = args;
            // Visual styles and text rendering must be set before any window is created, so they
            // are set in the constructor before Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
        }

        [STAThread]
        private static void Main( string[] args )
        {
            Program application = null;
            try
            {
                // If a file named debug.flg sits beside the executable, a message box stops
                // start-up so that a debugger can be attached before any framework code runs.
                string appPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
                if( appPath != null && File.Exists( Path.Combine( appPath, "debug.flg" ) ) ) {
                    MessageBox.Show( "Entrypoint reached. Attach debugger now.", "Dokumentenkorb Debug" );
                }

                // The instance is kept in a variable declared outside the try block, so the
                // general handler can pass its root work item to the error display, or null if the
                // constructor itself failed.
                application = new Program( args );
                application.Run();
            }
            catch( FrameworkSecurityException ex )
            {
                // Security and access-denied failures are only traced, so the process ends quietly
                // with no dialog, while every other exception is shown to the user.
                Tracer.Error( "PeldeRel.Dokumentekorb.Launcher", ex );
            }
            catch( ApplicationAccessDeniedException ex )
            {
                Tracer.Error( "PeldeRel.Dokumentekorb.Launcher", ex );
            }
            catch( Exception ex )
            {
                ExceptionInfo.ShowException( application != null ? application.RootWorkItem : null, Application.ProductName + Application.ProductVersion, ex );
            }
        }

        protected override void OnRootWorkItemInitialized()
        {
            // Looks for a case-insensitive "-pluginkey:" prefix. For example "-PluginKey:abc"
            // splits into two parts and stores "abc", while "-pluginkey:a:b" splits into three
            // parts and is skipped. When the key appears more than once, the last valid value
            // wins.
            if( arguments != null && arguments.Length > 0 ) {
                for( var i = 0; i < arguments.Length; i++ ) {
                    string argument = arguments[ i ];
                    if( argument.ToLower().StartsWith( "-pluginkey:" ) ) {
                        string[] splittedValue = argument.Split( new[] { ':' } );
                        if( splittedValue.Length == 2 )
                            this.RootWorkItem.State[ "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PlugInKey" ] = splittedValue[ 1 ];
                    }
                }
            }

            // The shell work item service is registered as IShellWorkItem before the base
            // initialization runs, and the shell workspace is looked up by name only after it.
            this.RootWorkItem.Services.AddNew<ShellWorkItem, IShellWorkItem>();

            base.OnRootWorkItemInitialized();

            IWorkspace workspace = this.RootWorkItem.Workspaces.Get( "ShellWorkspace" );
            this.shellWorkspace = workspace as IShellWorkspace;
            if( this.shellWorkspace != null ) {
                var form = this.shellWorkspace.MainWindow.PlatformObject as Form;
                if( form != null )
                    form.StartPosition = FormStartPosition.CenterScreen;
                // Removing the handler before adding it means it is attached exactly once, even if
                // this method runs more than once.
                this.shellWorkspace.ShellWorkspaceShown -= ShellWorkspaceShellWorkspaceShown;
                this.shellWorkspace.ShellWorkspaceShown += ShellWorkspaceShellWorkspaceShown;
            }
            var settingsManager = this.RootWorkItem.Services.Get<ISettingsManager>();
            if( settingsManager != null ) {
                // A settings context is chosen only when none is active yet, so an existing choice
                // is never overwritten.
                if( string.IsNullOrEmpty( settingsManager.ActiveSettingsContextKey ) ) {
                    settingsManager.ActiveSettingsContextKey = "PeldeRel.Dokumentekorb.SettingsContext.Default";
                    settingsManager.ActiveSettingsContextKey = "PeldeRel.Dokumentekorb.SettingsContext.CurrentUser";
                }
            }

            ConfigureSplashVisualizer();
        }

        private void ShellWorkspaceShellWorkspaceShown( object sender, WorkspaceEventArgs e )
        {
            using( Tracer.TraceMethod( Level.Method, PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, this, sender, e ) )
            {
                //Do not show SplashScreen!
                if( shellWorkspace != null ) {
                    // The handler removes itself, so the work below runs only on the first Shown
                    // event.
                    shellWorkspace.ShellWorkspaceShown -= ShellWorkspaceShellWorkspaceShown;
                }

                // Uses the same condition as ConfigureSplashVisualizer, so VisualizerType is
                // cleared only in the case where it was set there.
                if( ShouldShowSplash() ) {
                    this.VisualizerType = null;
                    Tracer.Information( PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, "Reset VisualizerType" );
                }
            }
        }

        private void ConfigureSplashVisualizer()
        {
            using( Tracer.TraceMethod( Level.Method, PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, null ) )
            {
                // When the splash is suppressed, neither the image nor the visualizer type is
                // assigned, and both keep whatever values they already had.
                if( ShouldShowSplash() ) {
                    this.VisualizerImage = CreatePersonalSplashScreen();
                    this.VisualizerType = typeof( SplashScreenVisualizer );
                    Tracer.Information( PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, "ConfigureSplashVisualizer: VisualizerImage and VisualizerType=SplashScreenVisualizer" );
                }
                else {
                    Tracer.Information( PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, "ConfigureSplashVisualizer: No VisualizerImage and not VisualizerType" );
                }
            }
        }

        private static Image CreatePersonalSplashScreen()
        {
            using( Tracer.TraceMethod( Level.Method, PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, null ) )
            {
                Image result = null;
                const string resourceName = "PeldeRel.Dokumentekorb.Launcher.SplashScreens.Dokumentenkorb.bmp";
                // read in current splash image
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream( resourceName );

                // If the embedded resource is missing, the error is traced and null is returned,
                // so the splash is configured without an image.
                if( resourceStream != null ) {
                    result = Image.FromStream( resourceStream );
                    Tracer.Information( PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, "CreatePersonalSplashScreen: SplashImage found! Name: " + resourceName );
                }
                else
                    Tracer.Error( PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, "CreatePersonalSplashScreen: SplashImage not found! Name: " + resourceName );
                return result;
            }
        }

        private bool ShouldShowSplash()
        {
            using( IMethodTrace methodTrace = Tracer.TraceMethod( Level.Method, PeldeRel.Dokumentekorb.Workflow.Namespace.TraceCategory, null ) )
            {
                // The "-splash:no" check is a case-sensitive substring search over the whole
                // command line, so the switch matches anywhere in it but only in lower case.
                var result = true;
                // No splash screen, if parameter is set or started from Applauncher.
                if( Environment.CommandLine.Contains( "-splash:no" ) || ShellWorkItem.IsStartedFromApplauncher() )
                    result = false;
                methodTrace.SetMethodReturnValue( result );
                return result;
            }
        }
    }

}
