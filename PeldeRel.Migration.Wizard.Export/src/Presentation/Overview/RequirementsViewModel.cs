/*
 * Drives the requirements tile of the migration overview from a requirements report. It counts
 * unaccepted hints and inspections that are not migrateable, and it checks whether every
 * access-protection confirmation is ticked. From these it builds a top text and three tile items.
 * SetRequirementsReport is the single entry point: it clears the items while a check run is in
 * progress, builds the three items once a run has ended, and on later ended reports swaps the
 * existing items at fixed positions. TileViewModelBase supplies the bindable caption, text, image,
 * font and item list.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Overview
{
    using ProcessState = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.RequirementsState;
	[TileViewModel(typeof(RequirementsViewModel), TileViewModelIndex.Tile1)]
	public sealed class RequirementsViewModel : TileViewModelBase
	{
		/// <summary>
		/// Positions of the three items in TileItems. They must match the order in which
		/// SetWorkingState adds the items, because the Update methods replace items by these
		/// indexes.
		/// </summary>
		private const int InspectionsIndex = 0;
		private const string InspectionsKey = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView";
		private const int AccessProtectionIndex = 1;
		private const string AccessProtectionKey = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView";
		private const int HintsIndex = 2;
		private const string HintsKey = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";

		public RequirementsViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
			: base(resourceDataManager, navigationStateWorkItem)
		{
			// The tile shows its caption and initial text with no items until a report arrives.
			SetInitialState();
		}

		/// <summary>
		/// True once the three items exist. It decides whether an ended report rebuilds the item
		/// list or replaces the items in place.
		/// </summary>
		private bool IsWorkingState { get; set; }
		/// <summary>
		/// Counts taken from the last ended report by UpdateStates. The tile methods read these
		/// counts rather than the report.
		/// </summary>
		private int _totalHints;
		private int _acceptedHints;
		private int _fulfilledInspections;
		private int _totalInspections;
		private bool _accessProtectionConfigured;
		private System.Drawing.Image _completeImage;
        /// <summary>
        /// The image is loaded from resources and scaled for the screen DPI on first use, then
        /// cached for all later items.
        /// </summary>
        private System.Drawing.Image CompleteImage => _completeImage ?? (_completeImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<System.Drawing.Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")));

		private System.Drawing.Image _completeWithWarningImage;
        private System.Drawing.Image CompleteWithWarningImage => _completeWithWarningImage ?? (_completeWithWarningImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<System.Drawing.Icon>("SI_OK_Warnung_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")));

		public RequirementsReport RequirementsReport { get; private set; }

		public override void SetRequirementsReport(RequirementsReport requirementsReport)
		{
			// The report is stored before any check, so a null report still replaces the previous
			// one while the tile keeps whatever it last showed.
			RequirementsReport = requirementsReport;

			if (requirementsReport == null)
			{
				return;
			}

			// Any state other than Ended counts as a run in progress, so the items are cleared and
			// IsWorkingState is reset. The next ended report then builds the list anew instead of
			// indexing into an empty BindingList, which would throw.
			if (requirementsReport.State != ProcessState.Ended)
			{
				IsWorkingState = false;
				SetProgressState();

				return;
			}

			UpdateStates(requirementsReport);
			// In working state the three items already exist, so each one is replaced at its
			// index. Otherwise SetWorkingState creates them.
			if (IsWorkingState)
			{
				UpdateTopText();
				UpdateInspections();
				UpdateAccessProtection();
				UpdateHints();
			}
			else
			{
				SetWorkingState();
			}
		}

		private void UpdateTopText()
		{
			// Access protection plays no part here. For example, 4 hints with 3 checked give the
			// error text even when every inspection passed.
			if (_acceptedHints == _totalHints && _fulfilledInspections == _totalInspections)
			{
				Text = ResourceDataManager.Get<string>("OverviewRequirementsCompleteText", "PeldeRel.Migration.Wizard.Export.Resources");
			}
			else
			{
				Text = ResourceDataManager.Get<string>("OverviewRequirementsErrorText", "PeldeRel.Migration.Wizard.Export.Resources");
			}
		}

		private void UpdateStates(RequirementsReport requirementsReport)
		{
			_totalHints = requirementsReport.Hints.Count;
			_acceptedHints = requirementsReport.Hints.Count(x => x.IsChecked);
			_totalInspections = requirementsReport.Inspections.Count;
			// Counts inspections whose result counts as migrateable. The inspection item shows the
			// total minus this number.
			_fulfilledInspections = requirementsReport.Inspections.Count(x => x.Result.IsMigrateable());
			// All returns true for an empty collection, so a report without confirmations counts
			// as configured.
			_accessProtectionConfigured = requirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);
		}

		private void SetInitialState()
		{
			Enabled = true;
			Caption = ResourceDataManager.Get<string>("OverviewRequirementsCaptionText", "PeldeRel.Migration.Wizard.Export.Resources");
			Text = ResourceDataManager.Get<string>("OverviewRequirementsInitialText", "PeldeRel.Migration.Wizard.Export.Resources");
			TextImage = null;
			TextFont = GuiHelper.Font;
			TileItems.Clear();
		}
		private void SetProgressState()
		{
			// Only the items are cleared; the caption and text keep their last values.
			Enabled = true;
			TileItems.Clear();
		}

		private void SetWorkingState()
		{
			ActiveSmartPart = null;
			IsWorkingState = true;
			Enabled = true;
			Caption = ResourceDataManager.Get<string>("OverviewRequirementsCaptionText", "PeldeRel.Migration.Wizard.Export.Resources");
			UpdateTopText();
			TileItems.Clear();
			// The order of these Add calls fixes the indexes that the Update methods rely on.
			TileItems.Add(CreateInspectionTileItem());
			TileItems.Add(CreateAccessProtectionTileItem());
			TileItems.Add(CreateHintsTileItem());
		}

		private TileItem CreateHintsTileItem()
		{
			// Example: 5 hints with 2 checked give an amount of 3, shown as the number followed by
			// the plural text. An amount of 0 shows the complete image and text without a number,
			// and an amount of 1 uses the singular text.
			int amount = _totalHints - _acceptedHints;
			if (amount == 0)
			{
				return new TileItemBuilder(HintsKey).WithImage(CompleteImage)
													.WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsCompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
													.Build();
			}
			else if (amount == 1)
			{
				return new TileItemBuilder(HintsKey).WithText(amount.ToString(CultureInfo.CurrentUICulture))
													.WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsSingleIncompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
													.Build();
			}
			
			return new TileItemBuilder(HintsKey).WithText(amount.ToString(CultureInfo.CurrentUICulture))
												.WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsIncompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
												.Build();
		}

		private TileItem CreateInspectionTileItem()
		{
			// Same pattern as the hints item, counting inspections that are not migrateable. Only
			// the fully passed case gets an image, which GetInspectionImage chooses.
			int amount = _totalInspections - _fulfilledInspections;
			if (amount == 0)
			{
				return new TileItemBuilder(InspectionsKey).WithImage(GetInspectionImage())
															.WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionCompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
															.Build();
			}
			else if (amount == 1)
			{
				return new TileItemBuilder(InspectionsKey).WithText(amount.ToString(CultureInfo.CurrentUICulture))
															.WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionSingleIncompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
															.Build();
			}

			return new TileItemBuilder(InspectionsKey).WithText(amount.ToString(CultureInfo.CurrentUICulture))
														.WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionIncompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
														.Build();
		}

		private System.Drawing.Image GetInspectionImage()
		{
			// Reads the stored report rather than the counts. For a fully passed tile every result
			// counts as migrateable, so the next check decides: a result that is migrateable yet
			// failed yields the warning image.
			if (RequirementsReport.Inspections.Any(x => !x.Result.IsMigrateable()))
			{
				return null;
			}

			if (RequirementsReport.Inspections.Any(x => x.Result.IsFailed()))
			{
				return CompleteWithWarningImage;
			}

			return CompleteImage;
		}

		private TileItem CreateAccessProtectionTileItem()
		{
			// The complete image appears only when every confirmation is ticked. Otherwise the
			// item shows text alone, with no count.
			if (_accessProtectionConfigured)
			{
				return new TileItemBuilder(AccessProtectionKey).WithImage(CompleteImage)
																.WithText(ResourceDataManager.Get<string>("OverviewRequirementsAccessProtectionCompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
																.Build();
			}

			return new TileItemBuilder(AccessProtectionKey).WithText(ResourceDataManager.Get<string>("OverviewRequirementsAccessProtectionIncompleteText", "PeldeRel.Migration.Wizard.Export.Resources"))
															.Build();
		}

		private void UpdateHints()
		{
			// Replacing by index assumes the list holds the three items built by SetWorkingState.
			TileItems[HintsIndex] = CreateHintsTileItem();
		}

		private void UpdateInspections()
		{
			TileItems[InspectionsIndex] = CreateInspectionTileItem();
		}

		private void UpdateAccessProtection()
		{
			TileItems[AccessProtectionIndex] = CreateAccessProtectionTileItem();
		}
	}

	/// <summary>
	/// Base for overview tiles. It holds bindable display state plus report hooks that each tile
	/// overrides for the reports it shows.
	/// </summary>
	public class TileViewModelBase : ViewModelBase
	{
		protected IResourceDataManager ResourceDataManager { get; }
		protected INavigationStateWorkItem NavigationStateWorkItem { get; }

		private Torderel.Framework.PresentationModel.SmartParts.ISmartPart _activeSmartPart;
		public Torderel.Framework.PresentationModel.SmartParts.ISmartPart ActiveSmartPart
		{
			get { return _activeSmartPart; }
			set
			{
				_activeSmartPart = value;
				// The change notification is raised on every assignment, even when the value is
				// unchanged; the other properties below follow the same pattern.
				FirePropertyChanged(nameof(ActiveSmartPart));
			}
		}

		private bool _enabled;
		public virtual bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				FirePropertyChanged(nameof(Enabled));
			}
		}

		private string _caption;
		public virtual string Caption
		{
			get { return _caption; }
			set
			{
				_caption = value;
				FirePropertyChanged(nameof(Caption));
			}
		}

		private string _text;
		public virtual string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				FirePropertyChanged(nameof(Text));
			}
		}

		private System.Drawing.Image _textImage;
		public virtual System.Drawing.Image TextImage
		{
			get { return _textImage; }
			set
			{
				_textImage = value;
				FirePropertyChanged(nameof(TextImage));
			}
		}

		private System.Drawing.Font _textFont;
		public virtual System.Drawing.Font TextFont
		{
			get { return _textFont; }
			set
			{ 
				_textFont = value;
				FirePropertyChanged(nameof(TextFont));
			}
		}

		/// <summary>
		/// One list instance serves the model's whole lifetime, so tiles change its contents rather
		/// than replace it. BindingList notifies bound controls of each add, clear or replace.
		/// </summary>
		public virtual BindingList<TileItem> TileItems { get; } = new BindingList<TileItem>();

		protected TileViewModelBase(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
		{
			ResourceDataManager = resourceDataManager;
			NavigationStateWorkItem = navigationStateWorkItem;
		}

		/// <summary>
		/// These default hooks do nothing, so a tile ignores any report it does not override.
		/// RequirementsViewModel overrides only SetRequirementsReport.
		/// </summary>
		public virtual void SetRequirementsReport(RequirementsReport requirementsReport) { }
		public virtual void SetMigrationReport(MigrationReport migrationReport) { }
		public virtual void SetPostMigrationReport(PostMigrationReport postMigrationReport) { }
		public virtual void SetActivationReport(ActivationReport activationReport) { }
		public virtual void UpdateEnabledState() { }
	}
}
