/*
 * Main window that shows, in a deck workspace, whichever smart part the main work item currently
 * marks as active. The constructor subscribes to the work item's change event, hands the current
 * synchronization context to the root work item, builds the controls, then shows the initial smart
 * part. Later switches arrive through OnActiveSmartPartChanged.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Workflow;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    ///     Represents the main form of the smart client CheckUsersAndSenders.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// An instance of the main work item of the specific smart client.
        /// </summary>
        private MainWorkItem MainWorkItem { get; }
     
        /// <summary>
        /// This constructor creates a new instance of <see cref="MainForm"/> and needs an instance of <see cref="MainWorkItem"/> to bind them together. This <see cref="MainWorkItem"/> will be processed in this form.
        /// </summary>
        /// <param name="mainWorkItem"> Instance of a <see cref="MainWorkItem"/> of the CheckUsersAndSenders smart client.</param>
        public MainForm(MainWorkItem mainWorkItem)
        {
            MainWorkItem = mainWorkItem;
            MainWorkItem.ActiveSmartPartChanged += OnActiveSmartPartChanged;

            // The context is captured in the constructor, so the form has to be created on the UI
            // thread for the root work item to receive that thread's context.
            MainWorkItem.RootWorkItem.MainSynchronizationContext = SynchronizationContext.Current;

            InitializeComponent();

            Text = MainWorkItem.Services.Get<IResourceDataManager>(true).Get<string>("ApplicationName");
            // The change event reports only later switches, so the current smart part is shown
            // here. This call must follow InitializeComponent, which creates the workspace.
            _deckWorkspace.Show(MainWorkItem.ActiveSmartPart);

            // Lets the form see key events before the focused control does.
            KeyPreview = true;
        }

        /// <summary>
        /// Sealed so that the constructor's assignment to Text cannot reach an override in a
        /// derived class.
        /// </summary>
        public override sealed string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// This method is the event handler, which will be called, when the active smart part is changed in the main workitem. It shows the new active smart part in the <see cref="_deckWorkspace"/>.
        /// </summary>
        /// <param name="sender">
        /// The object, that fires this method.
        /// </param>
        /// <param name="e">contains event data.</param>
        private void OnActiveSmartPartChanged(object sender, EventArgs e)
        {
            _deckWorkspace.Show(MainWorkItem.ActiveSmartPart);
        }

        #region Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
