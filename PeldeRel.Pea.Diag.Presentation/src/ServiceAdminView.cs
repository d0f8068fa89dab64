/*
 * Shows the recognition server's active settings next to the local ones and turns them into one
 * status icon and text. On load it subscribes to the controller's change notifications, fills the
 * boxes from controller properties, loads images and the tooltip, then asks the controller to read
 * the configuration for the server named in textBoxRemoteServer. Each notification copies the
 * matching value into its box, reruns the state check and repaints. The test button shows the
 * initializing state and repeats that read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Recognition;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Pea.Diag.Presentation
{
    /// <summary>
    /// A ServiceAdminView.
    /// </summary>
    [SmartPart("PeldeRel.Pea.Diag.ServiceAdminView")]
    public partial class ServiceAdminView : UserControl, ISmartPartInfoProvider
    {
        /// <summary>
        /// Supplies the state images and the localized texts for the state label and the tooltip.
        /// </summary>
        private IResourceDataManager resourceDataManager;

        /// <summary>
        /// Holds both the local and the active values; the view only reads its properties and
        /// reacts to its PropertyChanged events.
        /// </summary>
        private readonly ServiceAdminController serviceAdminController;

        [InjectionConstructor]
        public ServiceAdminView(
            [ServiceDependency] IResourceDataManager resourceDataManager,
            [Dependency] ServiceAdminController serviceAdminController
            )
        {
            this.resourceDataManager = resourceDataManager;
            this.serviceAdminController = serviceAdminController;

            this.InitializeComponent();
        }

        /// <summary>
        /// <see cref="M:System.Windows.Forms.UserControl.OnLoad(System.EventArgs)"/> ausführen.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // EventHanlder zum fernsteuern
            serviceAdminController.PropertyChanged += ServiceAdminControllerPropertyChanged;

            // Runs first because it seeds textBoxRemoteServer, whose text is the server passed to
            // ReadCurrentConfiguration below.
            InitializeServerNameInDb();
            InitializeLocalDataPath();
            InitializeCentralConfigurationServer();

            // Loads the images before the read starts, so the state setters have images to assign.
            InitializeVisualizers();

            InitializeToolTips();

            InitializeCollapsiblePanels();

            //Sichtbarkeit States und Textbox anpassen
            serviceAdminController.ReadCurrentConfiguration(this.textBoxRemoteServer.Text);
        }

        #region UI initialisation

        /// <summary>
        /// Maps a property name to the refresh of one box. Any other name updates no box but still
        /// reruns the state check and repaint. The lifetime status itself is never copied into a
        /// box; CheckSystemState reads it straight from the controller.
        /// </summary>
        private void ServiceAdminControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "LocalDataPath":
                    InitializeLocalDataPath();
                    break;

                case "CentralConfigurationServer":
                    InitializeCentralConfigurationServer();
                    break;

                case "ServerInDb":
                    InitializeServerNameInDb();
                    break;

                case "ActiveDdaDatapath":
                    InitializeActiveDdaDatapath();
                    break;

                case "ActiveDdaCcs":
                    InitializeActiveDdaCcs();
                    break;

                case "ActiveDdaLifetimeStatus":
                    InitializeActiveDdaLifetimeStatus();
                    break;
            }

            CheckSystemState();
            RefreshMainForm();
        }

        private void InitializeLocalDataPath()
        {
            this.textBoxDatabaseLocal.Text = serviceAdminController.LocalDataPath;
        }

        private void InitializeCentralConfigurationServer()
        {
            this.textBoxConfigServerLocal.Text = serviceAdminController.CentralConfigurationServer;
        }

        private void InitializeActiveDdaDatapath()
        {
            this.textBoxCurrentDataPath.Text = serviceAdminController.ActiveDdaDatapath;
        }

        private void InitializeActiveDdaCcs()
        {
            this.textBoxCurrentCcs.Text = serviceAdminController.ActiveDdaCcs;
        }

        private void InitializeActiveDdaLifetimeStatus()
        {

        }

        /// <summary>
        /// Fills the remote box only while it is empty, so a server name the user typed survives
        /// later ServerInDb notifications. The read-only local box always follows the controller.
        /// </summary>
        private void InitializeServerNameInDb()
        {
            if (string.IsNullOrEmpty(this.textBoxRemoteServer.Text))
            {
                this.textBoxRemoteServer.Text = serviceAdminController.ServerNameInDb;
            }

            this.textBoxServerNameLocal.Text = serviceAdminController.ServerNameInDb;
        }

        /// <summary>
        /// Kept in properties so each state change reuses the same images instead of fetching them
        /// again.
        /// </summary>
        private void InitializeVisualizers()
        {
            ImageFailure = resourceDataManager.Get<Image>("PeldeRel.Pea.Diag.Failure", "PeldeRel.Pea.Diag.Resources");
            ImageSystemFailure = resourceDataManager.Get<Image>("PeldeRel.Pea.Diag.SystemFailure", "PeldeRel.Pea.Diag.Resources");
            ImageSystemOk = resourceDataManager.Get<Image>("PeldeRel.Pea.Diag.SystemOk", "PeldeRel.Pea.Diag.Resources");
            ImageInitialize = resourceDataManager.Get<Image>("Uhr_klein_animation", "PeldeRel.Pea.Diag.Resources");
        }

        private void InitializeToolTips()
        {
            // Replaces the designer's placeholder text "Failure" with the localized tooltip.
            this.toolTipFailure.SetToolTip(pictureBoxConfigurationError, resourceDataManager.Get<string>("PeldeRel.Pea.Diag.ToolTipConfigurationFailure_Text", "PeldeRel.Pea.Diag.Resources"));
        }

        private void InitializeCollapsiblePanels()
        {
            this.extendedCollapsiblePanelLocalSettings.PanelState = ExtendedCollapsiblePanelState.TitleCollapsed;
        }

        #endregion UI initialisation

        #region State checker

        /// <summary>
        /// Überprüft die aktuell gelesenen Daten nach Änderungen.
        /// </summary>
        /// <returns>Gibt true wenn Lokale und Remote Konfiguration und Daten gleich sind, false wenn etwas verändert wurde.</returns>
        private bool CheckConfigurationState()
        {
            // The comparison ignores case, so "SRV01" against "srv01" hides the flag. An empty
            // name on either side shows it.
            pictureBoxServerNameError.Visible = (string.IsNullOrEmpty(this.textBoxRemoteServer.Text) || string.IsNullOrEmpty(this.textBoxServerNameLocal.Text) ||
                                                (this.textBoxRemoteServer.Text.ToLowerInvariant() != this.textBoxServerNameLocal.Text.ToLowerInvariant()));

            // The data paths are compared as text, ignoring case. The configuration-server
            // comparison is left to the controller's CcsAreEqual rather than to the two text
            // boxes.
            pictureBoxConfigurationError.Visible = string.IsNullOrEmpty(this.textBoxDatabaseLocal.Text)
                                                   || string.IsNullOrEmpty(this.textBoxCurrentDataPath.Text)
                                                   || !serviceAdminController.CcsAreEqual
                                                   || (this.textBoxDatabaseLocal.Text.ToLowerInvariant() != this.textBoxCurrentDataPath.Text.ToLowerInvariant());

            // True only when neither error icon is shown.
            return !pictureBoxServerNameError.Visible && !pictureBoxConfigurationError.Visible;
        }

        /// <summary>
        /// Checks run in priority order. Any configuration mismatch forces system failure before
        /// the lifetime status is looked at. After that, a status that is null, empty or matches
        /// none of the three names also ends in system failure.
        /// </summary>
        private void CheckSystemState()
        {
            if (!CheckConfigurationState())
            {
                SetLifetimeStateSystemFailure();
                return;
            }

            if (!string.IsNullOrEmpty(serviceAdminController.ActiveDdaLifetimeStatus))
            {
                // The status arrives as a string and is matched against the enum member's name,
                // for example "Running".
                if (serviceAdminController.ActiveDdaLifetimeStatus == LifetimeStatus.Ok.ToString())
                {
                    SetLifetimeStateOk();
                    return;
                }

                if (serviceAdminController.ActiveDdaLifetimeStatus == LifetimeStatus.Initializing.ToString())
                {
                    SetLifetimeStateInitializing();
                    return;
                }

                if (serviceAdminController.ActiveDdaLifetimeStatus == LifetimeStatus.SmartfixError.ToString())
                {
                    SetLifetimeStateSmartfixFailure();
                    return;
                }
            }

            SetLifetimeStateSystemFailure();
        }

        private void SetLifetimeStateOk()
        {
            pictureBoxSystemState.Image = ImageSystemOk;
            labelLifeTimeState.Text = resourceDataManager.Get<string>("PeldeRel.Pea.Diag.SystemOk_Text", "PeldeRel.Pea.Diag.Resources");
        }

        private void SetLifetimeStateInitializing()
        {
            labelLifeTimeState.Text = resourceDataManager.Get<string>("PeldeRel.Pea.Diag.SystemInitializing_Text", "PeldeRel.Pea.Diag.Resources");
            pictureBoxSystemState.Image = ImageInitialize;
        }

        private void SetLifetimeStateSystemFailure()
        {
            pictureBoxSystemState.Image = ImageSystemFailure;
            labelLifeTimeState.Text = resourceDataManager.Get<string>("PeldeRel.Pea.Diag.SystemFailure_Text", "PeldeRel.Pea.Diag.Resources");
        }

        private void SetLifetimeStateSmartfixFailure()
        {
            pictureBoxSystemState.Image = ImageFailure;
            labelLifeTimeState.Text = resourceDataManager.Get<string>("PeldeRel.Pea.Diag.SmartfixFailure_Text", "PeldeRel.Pea.Diag.Resources");
        }

        /// <summary>
        /// Called from a worker thread, it re-enters itself through Invoke on the UI thread. On the
        /// UI thread, Refresh repaints at once rather than waiting for the message loop.
        /// </summary>
        private void RefreshMainForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshMainForm));
                return;
            }

            this.Refresh();
        }
        #endregion State checker

        /// <summary>
        /// Delegates to the designer-built infoProvider, whose window info carries the panel title.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        public event EventHandler RefreshSmartPartInfo;

        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            // Shows the initializing clock and repaints at once, so it is visible while the read
            // runs. Notifications from the read then replace it through CheckSystemState.
            SetLifetimeStateInitializing();
            RefreshMainForm();
            
            serviceAdminController.ReadCurrentConfiguration(this.textBoxRemoteServer.Text);
        }

        private void FireRefreshSmartPartInfo()
        {
            // Copied to a local variable so a handler removed between the null check and the call
            // cannot cause a null invocation.
            EventHandler handler = RefreshSmartPartInfo;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public partial class ServiceAdminView
    {
        /// <summary>
        /// Assigned in InitializeVisualizers during OnLoad.
        /// </summary>
        private Image ImageFailure { get; set; }
        private Image ImageSystemFailure { get; set; }
        private Image ImageSystemOk { get; set; }
        private Image ImageInitialize { get; set; }
    }
}
