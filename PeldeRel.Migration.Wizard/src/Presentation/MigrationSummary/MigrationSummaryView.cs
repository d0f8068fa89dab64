/*
 * Shows the end-of-migration summary and passes user actions back to the controller. The
 * constructor builds the controls and applies shared padding, font and colour, then keeps layout
 * suspended. OnLoad runs only after Controller has been injected. It gives the headline its work
 * item, binds the labels to MigrationSummaryViewModel and the error list to ErrorDetailsViewModel,
 * wires the link and button clicks to the controller, and then resumes layout. The bound
 * IsMigrationSuccessful flag switches the page between the success icon and headline and the error
 * section. Dispose removes exactly the handlers that SetBindings added.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationSummary
{
	[SmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView")]
	public partial class MigrationSummaryView : UserControl
	{
		#region Variables

		/// <summary>
		/// Backing field for IsMigrationSuccessful; it is written only by that property's setter,
		/// which also updates control visibility.
		/// </summary>
		bool _isMigrationSuccessful;

		#endregion

		#region Constructors

		public MigrationSummaryView()
		{
			// This suspension lasts until ResumeLayout at the end of OnLoad, so the bindings'
			// first text and visibility changes are laid out together.
			SuspendLayout();

			InitializeComponent();
			SetPaddings();
			// Works on the outer panel and the controls inside it, so it must run after
			// InitializeComponent has created and added those controls.
			SetFontSize();
			SetColors();
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Controller is used only in OnLoad and Dispose, never in the constructor.
		/// </summary>
		[CreateNew]
		public MigrationSummaryController Controller { get; set; }

		/// <summary>
		/// The binding in SetBindings finds this property by its name string. Setting true shows
		/// the success icon and headline and hides the not-migrated texts, the instruction hint and
		/// the error list; setting false does the reverse.
		/// </summary>
		public bool IsMigrationSuccessful
		{
			get => _isMigrationSuccessful;
			set
			{
				_isMigrationSuccessful = value;
				SetControlVisibility( value );
			}
		}

		#endregion

		#region Private Methods

		#region override

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// Diesen Aufruf gab es schon im Ausgangsnamespace.
			// Er darf aber nicht direkt im Konstruktor stehen, da sonst der Controller noch nicht zugewiesen wurde.
			SetWorkItems();
			// Every handler added in SetBindings has a matching removal in Dispose, so a new
			// handler must be added in both places.
			SetBindings();
			// Gives the instruction hint label the shared image set from GuiHelper.
			AddLexInformHandling( _xmlLabelInstructionHint );

			// Ends the layout suspension that the constructor started.
			ResumeLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// These removals work because they name the same Controller instance and method
				// that SetBindings subscribed.
				_xmlLabelSummaryAllValue.LinkClicked -= Controller.OnXmlLinkClicked;
				_xmlLabelSummarySuccessfulValue.LinkClicked -= Controller.OnXmlLinkClicked;
				_xmlLabelSummaryNotMigratedValue.LinkClicked -= Controller.OnXmlLinkClicked;
				_xmlLabelSummaryChangedValue.LinkClicked -= Controller.OnXmlLinkClicked;
				_xmlLabelSummaryExcludedValue.LinkClicked -= Controller.OnXmlLinkClicked;
				_errorDetailsView.LinkClicked -= Controller.OnLinkClicked;
				_errorDetailsView.RestartMigrationButtonClicked -= Controller.OnRestartMigrationButtonClicked;
				_xmlLabelInstructionHint.LinkClicked -= Controller.OnXmlLinkClicked;
				_roundedButtonStartDeltaMigration.Click -= Controller.OnStartDeltaMigrationClicked;

				// components starts as null in the designer code, hence the null-conditional call.
				components?.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion override

		/// <summary>
		/// Alle RndPanels im MigrationWizard bekommen einen identischen Abstand links und rechts
		/// </summary>
		void SetPaddings()
		{
			// The top edge uses the larger top padding value; the other three sides use the
			// standard GuiHelper values.
			_tableLayoutPanelOuter.Padding = 
				new Padding(
					GuiHelper.PaddingLeft,
					GuiHelper.PaddingTopBig,
					GuiHelper.PaddingRight,
					GuiHelper.PaddingBottom );
		}

		/// <summary>
		/// Workitem muss für den Headlinecontrol properly assignt werden
		/// </summary>
		void SetWorkItems()
		{
			// Needs the injected Controller, which is why this runs from OnLoad.
			_headlineSuccessful.OwnerWorkItem = Controller.WorkItem;
		}

		/// <summary>
		/// Setzt die Datenbindungen und Eventhandler der Controls
		/// </summary>
		void SetBindings()
		{
			// Datenbindungen
			_headlineSuccessful.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "TopHintSuccessful" );
			
			// Each binding names a view model property by string. Renaming a property without
			// changing the string makes WinForms throw when the binding cannot resolve the member.
			_xmlLabelSummarHeadline.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryHeadlineText" );
			
			_xmlLabelSummaryAllText.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryAllText" );
			_xmlLabelSummaryAllValue.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryAllValue" );

			_xmlLabelSummarySuccessfulText.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummarySuccessfulText" );
			_xmlLabelSummarySuccessfulValue.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummarySuccessfulValue" );

			_xmlLabelSummaryNotMigratedText.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryNotMigratedText" );
			_xmlLabelSummaryNotMigratedValue.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryNotMigratedValue" );
			// The text and value labels of a row share one visibility property, so they appear and
			// disappear as a pair. Only the not-migrated, changed and excluded rows have such a
			// binding.
			_xmlLabelSummaryNotMigratedText.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryNotMigratedVisible" );
			_xmlLabelSummaryNotMigratedValue.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryNotMigratedVisible" );

			_xmlLabelSummaryChangedText.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryChangedText" );
			_xmlLabelSummaryChangedValue.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryChangedValue" );
			_xmlLabelSummaryChangedText.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryChangedVisible" );
			_xmlLabelSummaryChangedValue.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryChangedVisible" );

			_xmlLabelSummaryExcludedText.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryExcludedText" );
			_xmlLabelSummaryExcludedValue.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "SummaryExcludedValue" );
			_xmlLabelSummaryExcludedText.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryExcludedVisible" );
			_xmlLabelSummaryExcludedValue.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "SummaryExcludedVisible" );
			
			_xmlLabelDocumentDifferenceHint.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "DocumentDifferenceHintText" );

			_xmlLabelNotMigratedDocumentsHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "NotMigratedDocumentsHeadlineText");
			_xmlLabelNotMigratedDocuments.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "NotMigratedDocumentsText" );

			_xmlLabelInstructionHint.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "InstructionHint" );

			_pictureBoxSuccessfulIcon.DataBindings.Add( "Image", Controller.MigrationSummaryViewModel, "SuccessfulMigrationImage" );

			// Binding the view itself routes the view model value through the
			// IsMigrationSuccessful setter, so SetControlVisibility runs on every pushed value.
			this.DataBindings.Add("IsMigrationSuccessful", Controller.MigrationSummaryViewModel, "IsMigrationSuccessful");
			
			// Layout is suspended around the six error-details bindings so their updates cause a
			// single relayout.
			_errorDetailsView.SuspendLayout();
			
			_errorDetailsView.DataBindings.Add( "BottomTextMiddle", Controller.ErrorDetailsViewModel, "EstimatedTimeText" );
			_errorDetailsView.DataBindings.Add( "ButtonVisible", Controller.ErrorDetailsViewModel, "ExecuteActionButtonVisible" );
			_errorDetailsView.DataBindings.Add( "ButtonText", Controller.ErrorDetailsViewModel, "ExecuteActionButtonText" );
			_errorDetailsView.DataBindings.Add( "ButtonImage", Controller.ErrorDetailsViewModel, "ExecuteActionButtonImage" );
			_errorDetailsView.DataBindings.Add( "ButtonActionKey", Controller.ErrorDetailsViewModel, "ExecuteActionButtonKey" );
			// Items starts as null from the designer until this binding supplies
			// UiMigrationErrors.
			_errorDetailsView.DataBindings.Add( "Items", Controller.ErrorDetailsViewModel, "UiMigrationErrors" );
			
			_errorDetailsView.ResumeLayout();

			// Panel visibility and button enablement come from separate properties, so the delta
			// section can be shown with its button disabled.
			_tableLayoutPanelDeltaMigration.DataBindings.Add( "Visible", Controller.MigrationSummaryViewModel, "DeltaMigrationVisible" );

			_roundedButtonStartDeltaMigration.DataBindings.Add( "Enabled", Controller.MigrationSummaryViewModel, "DeltaMigrationEnabled" );

			_xmlLabelDeltaMigrationHeadline.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "DeltaMigrationHeadlineText" );
			_xmlLabelDeltaMigrationHint.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "DeltaMigrationHint" );
			_roundedButtonStartDeltaMigration.DataBindings.Add( "Text", Controller.MigrationSummaryViewModel, "DeltaMigrationButtonText" );


			// Eventhandler
			_xmlLabelSummaryAllValue.LinkClicked += Controller.OnXmlLinkClicked;
			// These value labels all share the controller's OnXmlLinkClicked handler, so that
			// handler must tell the sources apart from its arguments.
			_xmlLabelSummarySuccessfulValue.LinkClicked += Controller.OnXmlLinkClicked;
			_xmlLabelSummaryNotMigratedValue.LinkClicked += Controller.OnXmlLinkClicked;
			_xmlLabelSummaryChangedValue.LinkClicked += Controller.OnXmlLinkClicked;
			_xmlLabelSummaryExcludedValue.LinkClicked += Controller.OnXmlLinkClicked;
			_errorDetailsView.LinkClicked += Controller.OnLinkClicked;
			// The restart request raised inside the error details view is handled by the
			// controller.
			_errorDetailsView.RestartMigrationButtonClicked += Controller.OnRestartMigrationButtonClicked;
			_xmlLabelInstructionHint.LinkClicked += Controller.OnXmlLinkClicked;
			_roundedButtonStartDeltaMigration.Click += Controller.OnStartDeltaMigrationClicked;
		}

		/// <summary>
		/// Sets the success elements and the error elements to opposite visibility, so exactly one
		/// group is shown.
		/// </summary>
		void SetControlVisibility( bool isMigrationSuccessful )
		{
			_xmlLabelNotMigratedDocumentsHeadline.Visible = !isMigrationSuccessful;
			_xmlLabelNotMigratedDocuments.Visible = !isMigrationSuccessful;
			_xmlLabelInstructionHint.Visible = !isMigrationSuccessful;
			
			_errorDetailsView.Visible = !isMigrationSuccessful;
			
			_pictureBoxSuccessfulIcon.Visible = isMigrationSuccessful;
			_headlineSuccessful.Visible = isMigrationSuccessful;
		}

		/// <summary>
		/// Überträgt die eingestellte Schriftgröße auf alle Controls.
		/// </summary>
		void SetFontSize()
		{
			// Applies GuiHelper's font size starting at the outer table panel.
			GuiHelper.SetFontSize(_tableLayoutPanelOuter);
		}

		/// <summary>
		/// Setzt die Farbwerte soweit vorhanden
		/// </summary>
		void SetColors()
		{
			// Replaces the back colour set in the designer with the shared instruction colour.
			_xmlLabelInstructionHint.BackColor = GuiHelper.LabelInstructionTextBackColor;
		}
		
		/// <summary>
		/// Only assigns GuiHelper.XmlLabelImages to the label's Images; it is called solely for the
		/// instruction hint.
		/// </summary>
		void AddLexInformHandling( HelperLibrary.Controls.Winforms.Presentation.XmlLabel xmlLabel )
		{
			xmlLabel.Images = GuiHelper.XmlLabelImages;
		}

		#endregion Private Methods
	}
}
