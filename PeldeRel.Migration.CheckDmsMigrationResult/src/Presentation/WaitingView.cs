/*
 * User control registered under the waiting smart part key. When it loads, it replaces the
 * designer's placeholder image and "Warten.." label with resources fetched from the injected
 * resource data manager.
 */
using System.Windows.Forms;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation
{
    [SmartPart(SmartPartKeys.WaitingSmartPart)]
    public partial class WaitingView : UserControl
    {
        /// <summary>
        /// Represents the resource data manager provided by the system
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public WaitingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets called when the form loads
        /// </summary>
        /// <param name="e">
        /// The event args of the event
        /// </param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // ResourceDataManager is filled by property injection after construction, so the
            // resources are read here on load and not in the constructor.
            _pictureBoxClock.Image = ResourceDataManager.Get<System.Drawing.Image>(ResourceKeys.WaitingClock);
            _labelWaiting.Text = ResourceDataManager.Get<string>(ResourceKeys.WaitingText);
        }
    }
}
