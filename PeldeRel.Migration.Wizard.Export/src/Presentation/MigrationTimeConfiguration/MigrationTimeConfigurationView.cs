// The export wizard's own copy of 028's MigrationTimeConfigurationView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Hosts the migration time page as a user control whose contents are filled entirely by data
 * binding to the controller's view model. The constructor builds and styles the control tree.
 * OnLoad later binds each label, picture, legend panel and the time grid to a view model property,
 * and subscribes the controller to schedule edits. The designer's Dispose removes that same
 * subscription, so the subscribe and unsubscribe lines must stay paired on the same handler.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

// @cond
namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfiguration
{
    [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView")]
    public partial class MigrationTimeConfigurationView : UserControl
    {
        #region Properties
        
        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        [CreateNew]
        public MigrationTimeConfigurationController Controller { get; set; }
        
        #endregion
        
        #region Construction/Finalization
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationTimeConfigurationView" /> class.
        /// </summary>
        public MigrationTimeConfigurationView()
        {
            // InitializeComponent must run first, because SetPaddings and SetFontSize both change
            // the outer table panel that it creates.
            InitializeComponent();
            SetPaddings();
			SetFontSize();
     }
        
        #endregion
        
        #region Protected Methods
        
        /// <summary>
        /// Raises the Load event and sets the data bindings.
        /// </summary>
        /// <param name="e">Arguments of the event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Bindings are made here rather than in the constructor because Controller is a
            // property assigned from outside, which can only happen after the constructor has
            // returned.
            SetBindings();
        }
        
        #endregion
        
        #region Private Methods
		
        /// <summary>
        /// Sets the paddings.
        /// </summary>
        private void SetPaddings()
        {
	        // Only the outer panel gets the shared padding; the inner panels keep their own
	        // margins from the designer.
	        _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        /// <summary>
        /// Sets the font size.
        /// </summary>
        private void SetFontSize()
        {
	        GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        /// <summary>
		/// Sets the bindings.
		/// </summary>
		private void SetBindings()
		{
			_xmlLabelTopHint.DataBindings.Add("Text", Controller.ViewModel, "TopHintText");
			_pictureBoxWarningHintImage.DataBindings.Add("Image", Controller.ViewModel, "WarningHintImage");
			_xmlLabelWarningHintText.DataBindings.Add("Text", Controller.ViewModel, "WarningHintText");
			_panelLegendMigrationActive.DataBindings.Add("BackColor", Controller.ViewModel, "LegendMigrationActiveColor");
			_xmlLabelLegendMigrationActive.DataBindings.Add("Text", Controller.ViewModel, "LegendMigrationActiveText");
			_panelLegendMigrationInactive.DataBindings.Add("BackColor", Controller.ViewModel, "LegendMigrationInactiveColor");
			_xmlLabelLegendMigrationInactive.DataBindings.Add("Text", Controller.ViewModel, "LegendMigrationInactiveText");
			_xmlLabelMigrationEnd.DataBindings.Add("Text", Controller.ViewModel, "MigrationEndText");
			// The trailing true turns on formatting for the binding. Enabled follows
			// TimeConfigurationEnabled, which the view model computes from the read-only and
			// editable flags.
			_timeConfigurationControl.DataBindings.Add("Enabled", Controller.ViewModel, "TimeConfigurationEnabled", true);
			_timeConfigurationControl.DataBindings.Add("TimeEntries", Controller.ViewModel, "TimeEntries", true);
			_timeConfigurationControl.DataBindings.Add("DisabledImage", Controller.ViewModel, "TimeDisabledImage", true);
			_timeConfigurationControl.DataBindings.Add("DisabledText", Controller.ViewModel, "TimeDisabledText");
			// Grid edits are forwarded to the controller through this event; the designer's
			// Dispose detaches the same handler again.
			_timeConfigurationControl.TimeConfigurationChanged += Controller.OnTimeConfigurationChanged;
		}

        #endregion
    }
}
// @endcond
