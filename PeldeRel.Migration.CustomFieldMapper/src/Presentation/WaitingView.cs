/*
 * Displays a clock image and a waiting text, both loaded from resources in OnLoad, because the
 * injected ResourceDataManager is set only after construction. The resource string replaces the
 * designer's placeholder text.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    [SmartPart("PeldeRel.Migration.CustomFieldMapper.SmartParts.WaitingSmartPart")]
    public partial class WaitingView : UserControl
    {
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public WaitingView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _pictureBoxClock.Image = ResourceDataManager.Get<System.Drawing.Image>("Uhr_32x32");
            _labelWaiting.Text = ResourceDataManager.Get<string>("WaitingViewText");
        }
    }
}
