// Stand-in for the vendor framework's shell application: a WinForms program whose main window is a shell form holding
// the deck workspace "ShellWorkspace". Run makes the root work item on the UI thread, gives it the shell workspace (as
// the named workspace, as IShellWorkspace and, through the shell form, as IShellWorkItem), lets the configuration profile (the app.config unless set) register its
// services and load its plug-ins, which put their views into the shell workspace, runs the root work item, calls Start,
// and shows the shell form until it closes. The program's threads run under its user's TorderelPrincipal. The form's title is appSettings "ShellTitle" (else the product name).
// A shell work item the program registered as the service IShellWorkItem (in place of the shell form) is run with the
// shell workspace before Start. Where the program set a VisualizerType (a form taking the VisualizerImage), it is shown
// while the program loads and closed when the shell form is shown.
namespace Torderel.Framework.PresentationModel
{
    using System.Threading;
    using System.Windows.Forms;
    using Torderel.Framework.ApplicationModel;
    using Torderel.Framework.ConfigurationModel;
    using Torderel.Framework.PresentationModel.Workspaces;

    public abstract class ShellApplication<TWorkItem> : ApplicationBase<TWorkItem>
        where TWorkItem : UIWorkItem, new()
    {
        public const string ShellWorkspaceName = "ShellWorkspace";

        public ShellForm Shell { get; private set; }

        public System.Drawing.Image VisualizerImage { get; set; }

        public System.Type VisualizerType { get; set; }

        public override void Run()
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }

            // On Mono, a control made on a pool thread (a view built where a report arrives) leaves that thread a WinForms
            // context no loop serves; Mono's HTTP stack awaits on it, and a service call would wait for ever.
            WindowsFormsSynchronizationContext.AutoInstall = System.Type.GetType("Mono.Runtime") == null;

            // the framework logs on the program's user: threads run under the user's TorderelPrincipal
            var user = Torderel.Framework.RemoteServiceModel.CallerPrincipal.Create();
            try
            {
                System.AppDomain.CurrentDomain.SetThreadPrincipal(user);
            }
            catch (System.Security.Policy.PolicyException)
            {
                // set already (a second application in this process)
            }

            Thread.CurrentPrincipal = user;
            this.Shell = new ShellForm { Text = System.Configuration.ConfigurationManager.AppSettings["ShellTitle"] ?? Application.ProductName };
            this.RootWorkItem = new TWorkItem();
            this.RootWorkItem.MainSynchronizationContext = SynchronizationContext.Current;
            this.RootWorkItem.Workspaces.Add(this.Shell.Workspace, ShellWorkspaceName);
            this.RootWorkItem.Services.Add<IShellWorkspace>(this.Shell.Workspace);
            this.RootWorkItem.Services.Add<IShellWorkItem>(this.Shell);
            (this.ConfigurationProfile ?? (this.ConfigurationProfile = new AppConfigProfile())).AddServices(this.RootWorkItem);
            this.OnRootWorkItemInitialized();
            var visualizer = this.VisualizerType == null ? null : (Form)System.Activator.CreateInstance(this.VisualizerType, this.VisualizerImage);
            if (visualizer != null)
            {
                visualizer.Show();
                this.Shell.Shown += (sender, e) => visualizer.Close();
            }

            this.RootWorkItem.Run();
            var shellWorkItem = this.RootWorkItem.Services.Get<IShellWorkItem>();
            if (shellWorkItem != null && shellWorkItem != this.Shell)
            {
                shellWorkItem.Run(this.Shell.Workspace);
            }

            this.Start();
            if (!this.Shell.IsDisposed)
            {
                Application.Run(this.Shell);
            }

            this.RootWorkItem.Terminate();
        }
    }
}
