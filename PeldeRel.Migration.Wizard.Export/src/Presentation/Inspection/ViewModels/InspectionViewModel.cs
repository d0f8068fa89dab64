/*
 * Turns requirement-check results into bindable display items for a page listing passed and failed
 * checks. SetInspectionsContent must be called first: SetInspectionStates matches each state's key
 * against that content, clears and refills the two BindingLists, then raises change notifications
 * for the two category flags. Each item is built as a disk-space, data-path or plain variant from
 * both the content item's type and the state's type, then gets caption, icon, details and actions
 * according to its result. Icons come from the resource manager, scaled, and the three status
 * icons are cached after first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection.ViewModels
{
	public class InspectionViewModel : ViewModelBase
	{
		#region Members / Properties

		private const int DefaultIconPixelSize = 16;
		private const Int32 LinkIconWidth = 16;
		private const Int32 LinkIconHeight = 12;
		private readonly IResourceDataManager _resourceDataManager;
		private readonly INavigationStateWorkItem _navigationStateWorkItem;

		private BindingList<UiInspectionItem> _failedInspections;
		private BindingList<UiInspectionItem> _successfulInspections;

		/// <summary>
		/// Loaded and scaled on first access and then reused, so every item shares one instance;
		/// the warning and failed icons follow the same pattern.
		/// </summary>
		private Image SuccessfulImage
		{
			get { return _successfulImage ?? (_successfulImage = GetImage("FI_Ok_ImageIcon")); }
		}

		private Image WarningImage
		{
			get { return _warningImage ?? (_warningImage = GetImage("FI_Warnung_ImageIcon")); }
		}

		private Image FailedImage
		{
			get { return _failedImage ?? (_failedImage = GetImage("FI_Fehler_ImageIcon")); }
		}

		/// <summary>
		/// Read from resources on every access; prepended to the failed caption when a result
		/// counts as an exception.
		/// </summary>
		private string ExceptionPrefixText
		{
			get { return _resourceDataManager.Get<string>("RequirementsInspectionExceptionPrefixText", "PeldeRel.Migration.Wizard.Export.Resources"); }
		}

		public IList<InspectionState> InspectionStates { get; private set; }
		/// <summary>
		/// Must be set before SetInspectionStates, because building each item reads its
		/// Inspections; left null, that lookup throws a NullReferenceException.
		/// </summary>
		public InspectionsContent InspectionsContent { get; private set; }

		public bool SuccessfulCategoryVisible { get; private set; }

		public string SuccessfulCaption { get; private set; }

		public bool FailedCategoryVisible { get; private set; }

		public string FailedCaption { get; private set; }

		/// <summary>
		/// Created lazily and then kept, so controls bound to it stay attached; SetInspectionStates
		/// clears and refills it rather than replacing it.
		/// </summary>
		public BindingList<UiInspectionItem> FailedInspections
		{
			get { return _failedInspections ?? (_failedInspections = new BindingList<UiInspectionItem>()); }
		}

		public BindingList<UiInspectionItem> SuccessfulInspections
		{
			get { return _successfulInspections ?? (_successfulInspections = new BindingList<UiInspectionItem>()); }
		}

		private Image _successfulImage;
		private Image _warningImage;
		private Image _failedImage;

		#endregion Members / Properties

		#region Constructor / Destructor

		public InspectionViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
		{
			_resourceDataManager = resourceDataManager;
			_navigationStateWorkItem = navigationStateWorkItem;

			SuccessfulCaption = _resourceDataManager.Get<string>("RequirementsInspectionSuccessfulCaptionText", "PeldeRel.Migration.Wizard.Export.Resources");
			FailedCaption = _resourceDataManager.Get<string>("RequirementsInspectionFailedCaptionText", "PeldeRel.Migration.Wizard.Export.Resources");
		}

		#endregion Constructor / Destructor

		#region Public / Protected

		public void SetInspectionStates(IList<InspectionState> inspectionStates)
		{
			InspectionStates = inspectionStates;
			// On null the old lists and flags stay as they were; only InspectionStates is reset.
			if (inspectionStates == null)
			{
				return;
			}

			SuccessfulInspections.Clear();
			FailedInspections.Clear();

			// A state may be neither successful nor failed; it then shows in neither list, and
			// both flags can be false.
			SuccessfulCategoryVisible = inspectionStates.Any(x => x.Result.IsSuccessful());
			FailedCategoryVisible = inspectionStates.Any(x => x.Result.IsFailed());

			foreach (InspectionState inspectionState in inspectionStates.Where(x => x.Result.IsSuccessful()))
			{
				var uiInspectionItem = CreateUiInspectionItemByInspectionState(inspectionState);
				SuccessfulInspections.Add(uiInspectionItem);
			}

			// Passed checks keep input order, while failed ones are sorted by their Result values;
			// OrderBy is stable, so equal results keep input order.
			foreach (InspectionState inspectionState in inspectionStates.Where(x => x.Result.IsFailed()).OrderBy(x => x.Result))
			{
				var uiInspectionItem = CreateUiInspectionItemByInspectionState(inspectionState);
				FailedInspections.Add(uiInspectionItem);
			}

			// Raised only after both lists are filled; an exception while building an item skips
			// this and leaves the lists partly filled.
			FirePropertyChanged("FailedCategoryVisible");
			FirePropertyChanged("SuccessfulCategoryVisible");
		}

		public void SetInspectionsContent(InspectionsContent inspectionsContent)
		{
			InspectionsContent = inspectionsContent;
		}

		/// <summary>
		/// Create a UI inspection item by the data of an inspection state and according inspection item
		/// </summary>
		private UiInspectionItem CreateUiInspectionItemByInspectionState(InspectionState inspectionState)
		{
			var inspectionItem = InspectionsContent.Inspections.FirstOrDefault(x => x.Key == inspectionState.Key);
			if (inspectionItem == null)
			{
				// An unmatched key aborts the whole SetInspectionStates call, not just this item.
				throw new MigrationWizardException("Inspection item " + inspectionState.Key + " doesn't exist in ressources");
			}

			var uiInspectionItem = CreateUiInspectionItem(inspectionState, inspectionItem);

			// Callers pass only successful or failed states, so the else branch receives failed
			// states.
			if (inspectionState.Result.IsSuccessful())
			{
				SetFulfilledProperties(uiInspectionItem, inspectionItem);
			}
			else
			{
				SetNotFulfilledProperties(uiInspectionItem, inspectionItem, inspectionState);
			}

			return uiInspectionItem;
		}

		private static UiInspectionItem CreateUiInspectionItem(InspectionState inspectionState, InspectionItem inspectionItem)
		{
			UiInspectionItem uiInspectionItem;

			// The variant needs both sides to agree: a disk-space or data-path content item paired
			// with a state of another type falls back to a plain item without the extra fields.
			var uiInspectionDiskSpaceItem = inspectionItem as InspectionDiskSpaceItem;
			if (uiInspectionDiskSpaceItem != null)
			{
				var inspectionDiskSpaceState = inspectionState as InspectionDiskSpaceState;
				if (inspectionDiskSpaceState != null)
				{
					uiInspectionItem = CreateUiInspectionDiskSpaceItem(inspectionDiskSpaceState, uiInspectionDiskSpaceItem);
				}
				else
				{
					uiInspectionItem = new UiInspectionItem();
				}
			}
			else if (inspectionItem is InspectionDataPathItem)
			{
				var inspectionDataPathState = inspectionState as InspectionDataPathState;
				if (inspectionDataPathState != null)
				{
					uiInspectionItem = CreateUiInspectionDataPathItem(inspectionDataPathState);
				}
				else
				{
					uiInspectionItem = new UiInspectionItem();
				}
			}
			else
			{
				uiInspectionItem = new UiInspectionItem();
			}

			// Key and Collapsed are set here for every variant, so the subtype builders leave them
			// out.
			uiInspectionItem.Key = inspectionItem.Key;
			uiInspectionItem.Collapsed = inspectionState.Collapsed;

			return uiInspectionItem;
		}

		private static UiInspectionItem CreateUiInspectionDiskSpaceItem(InspectionDiskSpaceState inspectionDiskSpaceState, InspectionDiskSpaceItem inspectionDiskSpaceItem)
		{
			Guard.ArgumentNotNull(inspectionDiskSpaceState, "inspectionDiskSpaceState");

			// Strictly less: a finish usage equal to the total counts as insufficient, e.g. 500
			// used of 500.
			bool sufficientDiskSpace = inspectionDiskSpaceState.FinishedUsedDiskSpace < inspectionDiskSpaceState.TotalDiskSpace;
			var uiDiskSpaceItem = new UiInspectionDiskSpaceItem
			{
				DiskName = GetDiskSpaceNameText(inspectionDiskSpaceItem.LabelDiskName, inspectionDiskSpaceState.DiskName),
				CurrentTopText = inspectionDiskSpaceItem.CurrentText,
				CurrentProgress = GetDiskSpaceProgress(inspectionDiskSpaceState.CurrentUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace),
				CurrentBottomText = GetDiskSpaceText(inspectionDiskSpaceState.CurrentUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace, inspectionDiskSpaceItem),
				FinishedTopText = inspectionDiskSpaceItem.FinishedText,
				FinishedProgress = GetDiskSpaceProgress(inspectionDiskSpaceState.FinishedUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace),
				FinishedBottomText = GetDiskSpaceTextFinished(sufficientDiskSpace, inspectionDiskSpaceState.FinishedUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace, inspectionDiskSpaceItem)
			};

			return uiDiskSpaceItem;
		}

		private static UiInspectionItem CreateUiInspectionDataPathItem(InspectionDataPathState inspectionDataPathState)
		{
			Guard.ArgumentNotNull(inspectionDataPathState, "inspectionDataPathState");

			var uiInspectionDataPathItem = new UiInspectionDataPathItem
											{
												VariableActionText = inspectionDataPathState.VariableActionText
											};
			return uiInspectionDataPathItem;
		}

		private void SetFulfilledProperties(UiInspectionItem uiInspectionItem, InspectionItem inspectionItem)
		{
			uiInspectionItem.CaptionText = inspectionItem.Success.Caption;
			uiInspectionItem.CaptionIcon = SuccessfulImage;
		}

		private void SetNotFulfilledProperties(UiInspectionItem uiInspectionItem, InspectionItem inspectionItem, InspectionState inspectionState)
		{
			// Example: an exception result with failed caption X shows the prefix text directly
			// followed by X, with no separator added here.
			uiInspectionItem.CaptionText = inspectionState.Result.IsException() ? ExceptionPrefixText + inspectionItem.Failed.Caption : inspectionItem.Failed.Caption;
			// Results counting as migrateable get the warning icon; every other failed result gets
			// the failed icon.
			uiInspectionItem.CaptionIcon = inspectionState.Result.IsMigrateable() ? WarningImage : FailedImage;
			uiInspectionItem.DetailsText = inspectionItem.Failed.DetailsText;
			uiInspectionItem.UpdateInspectionButtonText = _resourceDataManager.Get<string>("RequirementsInspectionUpdateInspectionButtonText", "PeldeRel.Migration.Wizard.Export.Resources");
			// Read-only mode disables this button and, in CreateUiActionBindingList, every action
			// as well.
			uiInspectionItem.UpdateInspectionButtonEnabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
			uiInspectionItem.CollapsiblePanelCaption = _resourceDataManager.Get<string>("CollapsiblePanelCaptionCollapsedText", "PeldeRel.Migration.Wizard.Export.Resources");

			var uiInspectionDataPathItem = uiInspectionItem as UiInspectionDataPathItem;

			// For data-path items the failed action text is a format pattern whose {0} receives
			// VariableActionText; other items show the text unformatted.
			uiInspectionItem.ActionText = uiInspectionDataPathItem != null
											  ? String.Format(CultureInfo.InvariantCulture, inspectionItem.Failed.ActionText, uiInspectionDataPathItem.VariableActionText)
											  : inspectionItem.Failed.ActionText;

			// The same action list is split by type: link actions go to one list and button
			// actions to the other; actions of any other type appear in neither.
			uiInspectionItem.ActionsLinkLabel = CreateUiActionBindingList(inspectionItem.Failed.Actions, OpenProgramActionType.Link, inspectionState);
			uiInspectionItem.ActionsButton = CreateUiActionBindingList(inspectionItem.Failed.Actions, OpenProgramActionType.Button, inspectionState);
		}

		private static int GetDiskSpaceProgress(long value, long maxValue)
		{
			// Percentage truncated by integer division, e.g. 30 of 120 gives 3000 / 120 = 25;
			// usage above the total yields more than 100, such as 150 of 120 giving 125, and a
			// maxValue of zero throws DivideByZeroException.
			return (int)(value * 100 / maxValue);
		}

		private static string GetDiskSpaceTextFinished(bool sufficientDiskSpace, long finishedUsedDiskSpace, long totalDiskSpace, InspectionDiskSpaceItem inspectionDiskSpaceItem)
		{
			// When space is short, the insufficient pattern gets the shortfall and the finished
			// usage, e.g. 150 used of 120 total gives a shortfall of 30 and 150 as the second
			// value.
			return sufficientDiskSpace ? GetDiskSpaceText(finishedUsedDiskSpace, totalDiskSpace, inspectionDiskSpaceItem)
									   : GetDiskSpaceTextInsufficient(finishedUsedDiskSpace - totalDiskSpace, finishedUsedDiskSpace, inspectionDiskSpaceItem);
		}

		private static string GetDiskSpaceText(long value, long maxValue, InspectionDiskSpaceItem inspectionDiskSpaceItem)
		{
			// Sizes are turned into readable strings first and formatted with the UI culture; the
			// pattern receives the first size as {0} and the second as {1}.
			return String.Format(CultureInfo.CurrentUICulture, inspectionDiskSpaceItem.PatternSufficientSpace,
				value.ConvertToPrettySizeString(), maxValue.ConvertToPrettySizeString());
		}

		private static string GetDiskSpaceTextInsufficient(long valueMoreSpaceNeeded, long maxValue, InspectionDiskSpaceItem inspectionDiskSpaceItem)
		{
			return String.Format(CultureInfo.CurrentUICulture, inspectionDiskSpaceItem.PatternInsufficientSpace,
				valueMoreSpaceNeeded.ConvertToPrettySizeString(), maxValue.ConvertToPrettySizeString());
		}

		private static string GetDiskSpaceNameText(string labelDiskName, string diskName)
		{
			// labelDiskName is a pattern whose {0} receives the disk name.
			return String.Format(CultureInfo.CurrentUICulture, labelDiskName, diskName);
		}

		/// <summary>
		/// Create Actions by the given OpenInstallationProgram actions according inspection state configuration
		/// </summary>
		private BindingList<ButtonsFlowControlItem> CreateUiActionBindingList(IEnumerable<OpenProgramAction> openProgramActions, OpenProgramActionType actionType, InspectionState inspectionState)
		{
			BindingList<ButtonsFlowControlItem> actions = new BindingList<ButtonsFlowControlItem>();

			foreach (OpenProgramAction openProgramAction in openProgramActions.Where(x => x.Type == actionType))
			{
				// Visibility rule: an action with a matching configuration uses its Visible flag;
				// without one it shows only when the state has no configurations at all, e.g. a
				// state configuring only key A hides action B.
				InspectionActionConfiguration actionConfiguration = inspectionState.ActionConfigurations.FirstOrDefault(x => x.Key == openProgramAction.Key);
				// The click arguments carry the configuration's Parameter, or null when no
				// configuration matches the key.
				var actionItem = new ButtonsFlowControlItem
								 {
									 Key = openProgramAction.Key,
									 Enabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode,
									 Image = openProgramAction.Type == OpenProgramActionType.Link ? GetImage("FI_Link_LL_ImageIcon", new Size(LinkIconWidth, LinkIconHeight)) : null,
									 Text = openProgramAction.Text,
									 Visible = actionConfiguration == null ? !inspectionState.ActionConfigurations.Any() : actionConfiguration.Visible,
									 ClickEventArgs = new ActionClickedEventArgs(openProgramAction.Key, actionConfiguration == null ? null : actionConfiguration.Parameter)
								 };

				actions.Add(actionItem);
			}

			return actions;
		}

		private Bitmap GetImage(string resourceKey)
		{
			return GetImage(resourceKey, new Size(DefaultIconPixelSize, DefaultIconPixelSize));
		}

		/// <summary>
		/// Get a scaled image from an icon,
		/// width and height will be rounded to an integer number if nesessary
		/// </summary>
		/// <param name="resourceKey">resource key of the icon</param>
		/// <param name="size">size of the image</param>
		/// <returns>the scaled image</returns>
		private Bitmap GetImage(string resourceKey, Size size)
		{
			var icon = _resourceDataManager.Get<Icon>(resourceKey, "PeldeRel.Migration.Wizard.Export.Resources");
			var image = DpiDrawUtil.GetScaledImageFromIcon(icon, size);

			return image;
		}


		#endregion Public / Protected

	}

	public class UiInspectionDataPathItem : UiInspectionItem
	{
		public string VariableActionText { get; set; }
	}

	/// <summary>
	/// Progress values are percentages as computed by GetDiskSpaceProgress and can exceed 100 when
	/// the finished usage is above the total.
	/// </summary>
	public class UiInspectionDiskSpaceItem : UiInspectionItem
	{
		public string DiskName { get; set; }
		public string CurrentTopText { get; set; }
		public int CurrentProgress { get; set; }
		public string CurrentBottomText { get; set; }
		public string FinishedTopText { get; set; }
		public int FinishedProgress { get; set; }
		public string FinishedBottomText { get; set; }
	}

	/// <summary>
	/// Base display item; the update button, details, action text and action lists are set only for
	/// failed checks, so on passed items they keep their defaults, with null action lists.
	/// </summary>
	public class UiInspectionItem
	{
		public string Key { get; set; }
		public string CaptionText { get; set; }
		public Image CaptionIcon { get; set; }
		public string UpdateInspectionButtonText { get; set; }
		public bool UpdateInspectionButtonEnabled { get; set; }
		public bool Collapsed { get; set; }
		public string CollapsiblePanelCaption { get; set; }
		public string DetailsText { get; set; }
		public string ActionText { get; set; }
		public BindingList<ButtonsFlowControlItem> ActionsLinkLabel { get; set; }
		public BindingList<ButtonsFlowControlItem> ActionsButton { get; set; }
	}
}
