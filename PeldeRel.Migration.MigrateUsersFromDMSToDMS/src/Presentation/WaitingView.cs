/*
 * User control shown while the migration runs. It holds a clock image above a waiting text in a
 * two-row layout. On load it replaces the designer's placeholder text and empty image with entries
 * from the injected resource manager.
 */
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;


namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    [SmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.WaitingSmartPart")]
    public partial class WaitingView : UserControl
    {
        public WaitingView()
        {
            InitializeComponent();
        }

     
        #region Ressources


        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion Ressources

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // The resources are looked up here rather than in the constructor, so the
            // property-injected ResourceDataManager must be set before the control loads.
            _pictureBoxClock.Image = ResourceDataManager.Get<Image>("Uhr_32x32");

            _labelWaiting.Text = ResourceDataManager.Get<string>("WaitingViewText");


        }
    }
}
