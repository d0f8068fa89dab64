/*
 * Turns requirement-check results into two bindable lists of display items, one for passed and one
 * for failed checks. Each item is matched to its static text entry by key. SetInspectionsContent
 * must be called first, because SetInspectionStates looks up every state's key in
 * InspectionsContent while it rebuilds both lists. Each item is built in two stages: first a
 * type-specific shell (disk space, data path or plain), then caption, icon and, for failures,
 * remedy texts and actions. Icons and texts come from one resource set through the resource data
 * manager. The navigation work item's read-only flag disables every update button and action.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels
{
    /// <summary>
    /// ViewModel for the inspection wizard
    /// </summary>
    public class InspectionViewModel : ViewModelBase
    {
        #region private fields

        /// <summary>
        /// Edge length of the square caption icons; link action icons use the flatter 16 by 12 size
        /// below instead.
        /// </summary>
        private const int DefaultIconPixelSize = 16;

        private const int LinkIconWidth = 16;

        private const int LinkIconHeight = 12;

        private readonly IResourceDataManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        /// <summary>
        /// Created on first access and afterwards only cleared and refilled, so controls bound to
        /// these lists keep the same instances across repeated SetInspectionStates calls.
        /// </summary>
        private BindingList<UiInspectionItem> _failedInspections;
        private BindingList<UiInspectionItem> _successfulInspections;
        private Image _successfulImage;
        private Image _warningImage;
        private Image _failedImage;

        #endregion

        #region private properties

        /// <summary>
        /// Each status icon is loaded and scaled once on first use and then shared by every item
        /// this view model builds.
        /// </summary>
        private Image SuccessfulImage => _successfulImage ?? (_successfulImage = GetImage("FI_Ok_ImageIcon"));

        private Image WarningImage => _warningImage ?? (_warningImage = GetImage("FI_Warnung_ImageIcon"));

        private Image FailedImage => _failedImage ?? (_failedImage = GetImage("FI_Fehler_ImageIcon"));

        /// <summary>
        /// Read from the resources on every access; it is joined straight onto the failed caption
        /// with no separator added here.
        /// </summary>
        private string ExceptionPrefixText => _resourceDataManager.Get<string>("RequirementsInspectionExceptionPrefixText", "PeldeRel.Migration.Wizard.Resources");

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the InspectionViewModel class.
        /// </summary>
        /// <param name="resourceDataManager">The resource data manager.</param>
        /// <param name="navigationStateWorkItem">The navigation state workItem.</param>
        public InspectionViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;

            // Both category captions are read once at construction; only the visibility flags
            // change later.
            this.SuccessfulCaption = _resourceDataManager.Get<string>("RequirementsInspectionSuccessfulCaptionText", "PeldeRel.Migration.Wizard.Resources");
            this.FailedCaption = _resourceDataManager.Get<string>("RequirementsInspectionFailedCaptionText", "PeldeRel.Migration.Wizard.Resources");
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets a list of all inspection results.
        /// </summary>
        public IList<InspectionState> InspectionStates { get; private set; }

        /// <summary>
        /// Gets the inspection content.
        /// </summary>
        public InspectionsContent InspectionsContent { get; private set; }

        public bool SuccessfulCategoryVisible { get; private set; }

        public string SuccessfulCaption { get; private set; }

        public bool FailedCategoryVisible { get; private set; }

        public string FailedCaption { get; private set; }

        /// <summary>
        /// Gets a list of failed inspections.
        /// </summary>
        public BindingList<UiInspectionItem> FailedInspections => _failedInspections ?? (_failedInspections = new BindingList<UiInspectionItem>());

        /// <summary>
        /// Gets a list of successful inspections.
        /// </summary>
        public BindingList<UiInspectionItem> SuccessfulInspections => _successfulInspections ?? (_successfulInspections = new BindingList<UiInspectionItem>());

        #endregion

        #region public methods

        /// <summary>
        /// Sets the inspection states.
        /// </summary>
        /// <param name="inspectionStates">The list of all inspection results.</param>
        public void SetInspectionStates(IList<InspectionState> inspectionStates)
        {
            // The list is stored even when null; a null list returns at once and leaves both lists
            // and both visibility flags as they were.
            InspectionStates = inspectionStates;
            if (inspectionStates == null)
            {
                return;
            }

            // Cleared before rebuilding so a repeated call replaces rather than appends. If a
            // later key lookup throws, the lists keep only the items added before it.
            SuccessfulInspections.Clear();
            FailedInspections.Clear();

            // A state whose Result counts as neither successful nor failed goes into no list and
            // raises neither flag.
            SuccessfulCategoryVisible = inspectionStates.Any(x => x.Result.IsSuccessful());
            FailedCategoryVisible = inspectionStates.Any(x => x.Result.IsFailed());

            foreach (var successfulInspection in inspectionStates.Where(x => x.Result.IsSuccessful()))
            {
                var uiInspectionItem = CreateUiInspectionItemByInspectionState(successfulInspection);
                SuccessfulInspections.Add(uiInspectionItem);
            }

            // Failed items are sorted by their Result value, while passed items keep the order of
            // the input list.
            foreach (var failedInspection in inspectionStates.Where(x => x.Result.IsFailed()).OrderBy(x => x.Result))
            {
                var uiInspectionItem = CreateUiInspectionItemByInspectionState(failedInspection);
                FailedInspections.Add(uiInspectionItem);
            }

            // The two BindingLists report their own changes; only the flags, which are plain
            // auto-properties, need an explicit notification, raised after both lists are filled.
            this.FirePropertyChanged(nameof(FailedCategoryVisible));
            this.FirePropertyChanged(nameof(SuccessfulCategoryVisible));
        }

        /// <summary>
        /// Sets the inspection content.
        /// </summary>
        /// <param name="inspectionsContent">The inspection content.</param>
        public void SetInspectionsContent(InspectionsContent inspectionsContent)
        {
            // Only stores the content and raises no notification; it has to be set before
            // SetInspectionStates, which reads its Inspections.
            this.InspectionsContent = inspectionsContent;
        }

        #endregion

        #region private methods

        private UiInspectionItem CreateUiInspectionItemByInspectionState(InspectionState inspectionState)
        {
            // Every state key must have an entry in InspectionsContent.Inspections; an unknown key
            // throws MigrationWizardException and stops the rebuild.
            var inspectionItem = this.InspectionsContent.Inspections.FirstOrDefault(x => x.Key == inspectionState.Key);
            if (inspectionItem == null)
            {
                throw new MigrationWizardException("Inspection item " + inspectionState.Key + " doesn't exist in ressources");
            }

            // The shell is built first and the success or failure properties are set on top of it,
            // so the subtype fields it filled are kept.
            var uiInspectionItem = CreateUiInspectionItem(inspectionState, inspectionItem);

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

            // Both the content entry and the state must be of the matching subtype; if only one
            // is, a plain UiInspectionItem is built and the disk or path details are left out.
            if (inspectionItem is InspectionDiskSpaceItem && inspectionState is InspectionDiskSpaceState inspectionDiskSpaceState)
            {
                uiInspectionItem = CreateUiInspectionDiskSpaceItem(inspectionDiskSpaceState, (InspectionDiskSpaceItem)inspectionItem);
            }
            else if (inspectionItem is InspectionDataPathItem && inspectionState is InspectionDataPathState dataPathCheckState)
            {
                uiInspectionItem = CreateUiInspectionDataPathItem(dataPathCheckState);
            }
            else
            {
                uiInspectionItem = new UiInspectionItem();
            }

            // Key and collapsed state are copied for every kind of item, whichever branch built
            // the shell.
            uiInspectionItem.Key = inspectionItem.Key;
            uiInspectionItem.Collapsed = inspectionState.Collapsed;

            return uiInspectionItem;
        }

        private static UiInspectionItem CreateUiInspectionDiskSpaceItem(InspectionDiskSpaceState inspectionDiskSpaceState, InspectionDiskSpaceItem inspectionDiskSpaceItem)
        {
            Guard.ArgumentNotNull(inspectionDiskSpaceState, nameof(inspectionDiskSpaceState));
            // Strict comparison: finished usage equal to total space counts as insufficient, so
            // 100 of 100 selects the insufficient text with a shortfall of 0.
            var sufficientDiskSpace = inspectionDiskSpaceState.FinishedUsedDiskSpace < inspectionDiskSpaceState.TotalDiskSpace;
            var uiInspectionDiskSpaceItem = new UiInspectionDiskSpaceItem();

            uiInspectionDiskSpaceItem.DiskName = GetDiskSpaceNameText(inspectionDiskSpaceItem.LabelDiskName, inspectionDiskSpaceState.DiskName);

            uiInspectionDiskSpaceItem.CurrentTopText = inspectionDiskSpaceItem.CurrentText;
            // Both the current and the finished bar use total disk space as 100 percent.
            uiInspectionDiskSpaceItem.CurrentProgress = GetDiskSpaceProgress(inspectionDiskSpaceState.CurrentUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace);
            uiInspectionDiskSpaceItem.CurrentBottomText = GetDiskSpaceText(inspectionDiskSpaceState.CurrentUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace, inspectionDiskSpaceItem);

            uiInspectionDiskSpaceItem.FinishedTopText = inspectionDiskSpaceItem.FinishedText;
            uiInspectionDiskSpaceItem.FinishedProgress = GetDiskSpaceProgress(inspectionDiskSpaceState.FinishedUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace);
            uiInspectionDiskSpaceItem.FinishedBottomText = GetDiskSpaceTextFinished(sufficientDiskSpace, inspectionDiskSpaceState.FinishedUsedDiskSpace, inspectionDiskSpaceState.TotalDiskSpace, inspectionDiskSpaceItem);

            return uiInspectionDiskSpaceItem;
        }

        private static UiInspectionItem CreateUiInspectionDataPathItem(InspectionDataPathState inspectionDataPathState)
        {
            Guard.ArgumentNotNull(inspectionDataPathState, nameof(inspectionDataPathState));
            var uiInspectionDataPathItem = new UiInspectionDataPathItem();
            uiInspectionDataPathItem.VariableActionText = inspectionDataPathState.VariableActionText;
            return uiInspectionDataPathItem;
        }

        private void SetFulfilledProperties(UiInspectionItem uiInspectionItem, InspectionItem inspectionItem)
        {
            uiInspectionItem.CaptionText = inspectionItem.Success.Caption;
            uiInspectionItem.CaptionIcon = this.SuccessfulImage;
        }

        private void SetNotFulfilledProperties(UiInspectionItem uiInspectionItem, InspectionItem inspectionItem, InspectionState inspectionState)
        {
            // An exception result gets the prefix before the failed caption; migrateable results
            // get the warning icon, all other failures the failed icon.
            uiInspectionItem.CaptionText = inspectionState.Result.IsException() ? this.ExceptionPrefixText + inspectionItem.Failed.Caption : inspectionItem.Failed.Caption;
            uiInspectionItem.CaptionIcon = inspectionState.Result.IsMigrateable() ? WarningImage : FailedImage;
            uiInspectionItem.DetailsText = inspectionItem.Failed.DetailsText;
            uiInspectionItem.UpdateInspectionButtonText = _resourceDataManager.Get<string>("RequirementsInspectionUpdateInspectionButtonText", "PeldeRel.Migration.Wizard.Resources");
            // The update button is disabled whenever the application is read-only; action items
            // below use the same flag.
            uiInspectionItem.UpdateInspectionButtonEnabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
            uiInspectionItem.CollapsiblePanelCaption = _resourceDataManager.Get<string>("CollapsiblePanelCaptionCollapsedText", "PeldeRel.Migration.Wizard.Resources");
            // For data path items the failed ActionText is a format pattern whose {0} receives the
            // state's VariableActionText, formatted with the invariant culture; other items use
            // the text verbatim.
            uiInspectionItem.ActionText = (uiInspectionItem is UiInspectionDataPathItem variableUiInspectionItem) ?
                string.Format(CultureInfo.InvariantCulture, inspectionItem.Failed.ActionText, variableUiInspectionItem.VariableActionText) :
                inspectionItem.Failed.ActionText;
            // The same Actions collection is split by type, so each action becomes either a link
            // or a button, never both.
            uiInspectionItem.ActionsLinkLabel = CreateUiActionBindingList(inspectionItem.Failed.Actions, OpenProgramActionType.Link, inspectionState);
            uiInspectionItem.ActionsButton = CreateUiActionBindingList(inspectionItem.Failed.Actions, OpenProgramActionType.Button, inspectionState);
        }

        private static int GetDiskSpaceProgress(long value, long maxValue)
        {
            // Multiplying before dividing keeps integer precision, and the result is truncated: 30
            // of 120 gives 3000 / 120 = 25, 1 of 3 gives 33. A value above maxValue gives more
            // than 100, and maxValue must be nonzero.
            return (int)((value * 100) / maxValue);
        }

        private static string GetDiskSpaceTextFinished(bool sufficientDiskSpace, long finishedUsedDiskSpace, long totalDiskSpace, InspectionDiskSpaceItem inspectionDiskSpaceItem)
        {
            if (sufficientDiskSpace)
            {
                return GetDiskSpaceText(finishedUsedDiskSpace, totalDiskSpace, inspectionDiskSpaceItem);
            }

            // Example: finished usage 150 GB on a 100 GB disk gives 50 GB needed; the insufficient
            // pattern then receives this shortfall and the finished usage, not the total.
            var valueMoreSpaceNeeded = finishedUsedDiskSpace - totalDiskSpace;

            return GetDiskSpaceTextInsufficient(valueMoreSpaceNeeded, finishedUsedDiskSpace, inspectionDiskSpaceItem);
        }

        private static string GetDiskSpaceText(long value, long maxValue, InspectionDiskSpaceItem inspectionDiskSpaceItem)
        {
            // PatternSufficientSpace gets the used space as {0} and the total as {1}, both as
            // pretty size strings in the current UI culture.
            return string.Format(
                CultureInfo.CurrentUICulture,
                inspectionDiskSpaceItem.PatternSufficientSpace,
                value.ConvertToPrettySizeString(),
                maxValue.ConvertToPrettySizeString()
                );
        }

        private static string GetDiskSpaceTextInsufficient(long valueMoreSpaceNeeded, long maxValue, InspectionDiskSpaceItem inspectionDiskSpaceItem)
        {
            return string.Format(
                CultureInfo.CurrentUICulture,
                inspectionDiskSpaceItem.PatternInsufficientSpace,
                valueMoreSpaceNeeded.ConvertToPrettySizeString(),
                maxValue.ConvertToPrettySizeString()
                );
        }

        private static string GetDiskSpaceNameText(string labelDiskName, string diskName)
        {
            // labelDiskName is itself a format pattern that takes the disk name as {0}.
            return string.Format(CultureInfo.CurrentUICulture, labelDiskName, diskName);
        }

        private BindingList<ButtonsFlowControlItem> CreateUiActionBindingList(IEnumerable<OpenProgramAction> openProgramActions, OpenProgramActionType actionType, InspectionState inspectionState)
        {
            var uiActionItems = new BindingList<ButtonsFlowControlItem>();
            // Only actions of the requested type become items, in their original order.
            foreach (var openProgramAction in openProgramActions.Where(x => x.Type == actionType))
            {
                // The state's per-action configuration is matched by key; when none matches, the
                // click arguments receive a null parameter.
                var inspectionActionConfiguration = inspectionState.ActionConfigurations.FirstOrDefault(x => x.Key == openProgramAction.Key);

                // Visibility: a matching configuration decides; without a match the action is
                // hidden if the state has any configurations at all, and shown if it has none.
                var uiActionItem = new ButtonsFlowControlItem
                {
                    Key = openProgramAction.Key,
                    Enabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode,
                    Image = openProgramAction.Type == OpenProgramActionType.Link ? GetImage("FI_Link_LL_ImageIcon", new Size(LinkIconWidth, LinkIconHeight)) : null,
                    Text = openProgramAction.Text,
                    Visible = inspectionActionConfiguration?.Visible ?? !inspectionState.ActionConfigurations.Any(),
                    ClickEventArgs = new ActionClickedEventArgs(openProgramAction.Key, inspectionActionConfiguration?.Parameter)
                };

                uiActionItems.Add(uiActionItem);
            }

            return uiActionItems;
        }

        private Bitmap GetImage(string resourceKey)
        {
            return GetImage(resourceKey, new Size(DefaultIconPixelSize, DefaultIconPixelSize));
        }

        private Bitmap GetImage(string resourceKey, Size size)
        {
            // Loads the icon from the wizard resource set and scales it to the requested size;
            // link icons are requested anew for each link action.
            return DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>(resourceKey, "PeldeRel.Migration.Wizard.Resources"), size);
        }

        #endregion
    }
}
