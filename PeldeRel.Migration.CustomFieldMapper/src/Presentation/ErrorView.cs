/*
 * Shows an error icon, an error text and a button, all bound to an ErrorViewController that is
 * created new for each view. Everything is wired in OnLoad, because the injected
 * ResourceDataManager and Controller are set only after the constructor has run.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    [SmartPart("PeldeRel.Migration.CustomFieldMapper.SmartParts.ErrorSmartPart")]
    public partial class ErrorView : UserControl
    {
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [CreateNew]
        public ErrorViewController Controller { get; set; }

        public ErrorView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Initalize runs before the bindings are added, so they first read ErrorText and
            // IsException from an initialized controller.
            Controller.Initalize();

            _pictureBoxError.Image = ResourceDataManager.Get<System.Drawing.Image>("FI_Exception_32x32");
            _labelError.DataBindings.Add("Text", Controller, "ErrorText");

            // The button is enabled only while the controller's IsException is true. Its click
            // forwards the ShowException action with no parameter.
            _roundedButtonShowException.DataBindings.Add("Enabled", Controller, "IsException");
            _roundedButtonShowException.Click += this.OnRoundedButtonShowExceptionClicked;
        }

        private void OnRoundedButtonShowExceptionClicked(object sender, EventArgs e)
        {
            this.Controller.ExecuteAction("ShowException", null);
        }
    }
}
