    /*
     * Turns a requirements report into the requirements tile of the overview: a top text plus five
     * tile items for data quality, inspections, area mapping, access protection and hints.
     * SetRequirementsReport is the single entry point. A report in state None first refreshes the
     * cached counts and flags through UpdateStates, then either builds all five items (the first
     * time) or replaces each item in place by its index. Any other report state clears the items
     * and drops the working flag, so the next None report rebuilds them from scratch. The builders
     * read the cached counts, except that the data quality tile and the inspection image read the
     * stored report directly.
     */
    using System;
    using System.Linq;
    using System.Globalization;
    using System.Drawing;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Extensions;
    using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;
    using PeldeRel.Migration.Wizard.Interface.Workflow;
    using ReportState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.RequirementsState;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;

    namespace PeldeRel.Migration.Wizard.Presentation.Overview
    {
        [TileViewModel(typeof(RequirementsViewModel), TileViewModelIndex.Tile1)]
        public sealed class RequirementsViewModel : TileViewModelBase
        {
            /// <summary>
            /// Each index must match the order in which SetWorkingState adds the items, because the
            /// Update methods overwrite TileItems at these positions; reordering the Add calls
            /// without changing these constants would put tiles in the wrong slot.
            /// </summary>
            private const int DataQualityIndex = 0;
            private const string DataQualityKey = "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView";
            private const int InspectionsIndex = 1;
            private const string InspectionsKey = "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView";
            private const int AreaMappingIndex = 2;
            private const string AreaMappingKey = "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView";
            private const int AccessProtectionIndex = 3;
            private const string AccessProtectionKey = "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView";
            private const int HintsIndex = 4;
            private const string HintsKey = "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView";

            /// <summary>
            /// UpdateStates copies these counts and flags from the last report in state None;
            /// UpdateTopText and the tile builders read them instead of the report.
            /// </summary>
            private int _totalHints;
            private int _acceptedHints;
            private int _fulfilledInspections;
            private int _totalInspections;
            private bool _areaMappingConfigured;
            private bool _accessProtectionConfigured;

            /// <summary>
            /// Filled on first use by the image properties below, so each icon is loaded and scaled
            /// only once per view model.
            /// </summary>
            private Image _completeImage;
            private Image _completeWithWarningImage;

            public RequirementsViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
                : base(resourceDataManager, navigationStateWorkItem)
            {
                // The tile starts with its caption, the initial text, the default font, no image
                // and no tile items until a report arrives.
                SetInitialState();
            }

            /// <summary>
            /// Becomes true once SetWorkingState has filled TileItems with all five items, and
            /// while it is true the Update methods may index into the list; SetRequirementsReport
            /// resets it whenever a report in a state other than None arrives.
            /// </summary>
            private bool IsWorkingState { get; set; }

            /// <summary>
            /// Loads the icon from the wizard resources on first access, converts it to a scaled
            /// image and caches it in the field.
            /// </summary>
            private Image CompleteImage => _completeImage ?? (_completeImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Resources")));

            private Image CompleteWithWarningImage => _completeWithWarningImage ?? (_completeWithWarningImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("SI_OK_Warnung_ImageIcon", "PeldeRel.Migration.Wizard.Resources")));

            public RequirementsReport RequirementsReport { get; private set; }

            /// <summary>
            /// The report is stored even when it is null, but a null report leaves the tile's text
            /// and items as they were.
            /// </summary>
            public override void SetRequirementsReport(RequirementsReport requirementsReport)
            {
                RequirementsReport = requirementsReport;

                if (requirementsReport == null)
                {
                    return;
                }

                switch (requirementsReport.State)
                {
                    case ReportState.None:
                        {
                            // The cached counts must be refreshed before the top text or any tile
                            // is rebuilt, because all of them read those fields.
                            UpdateStates(requirementsReport);

                            // Tiles are already shown, so each of the five items is replaced in
                            // place instead of clearing the list; the binding list then reports
                            // one change per item rather than a reset.
                            if (IsWorkingState)
                            {
                                UpdateTopText();
                                UpdateDataQuality();
                                UpdateInspections();
                                UpdateAreaMapping();
                                UpdateAccessProtection();
                                UpdateHints();
                            }
                            else
                            {
                                // The first None report after construction, or after a progress
                                // state, builds the full item list.
                                SetWorkingState();
                            }

                            break;
                        }

                    default:
                        {
                            // Any state other than None shows progress: the items are cleared, and
                            // the next None report goes through SetWorkingState again.
                            IsWorkingState = false;
                            SetProgressState();
                        }

                        break;
                }
            }

            /// <summary>
            /// Only hints and inspections decide the top text; data quality, area mapping and
            /// access protection do not. With 4 of 4 hints accepted and 3 of 3 inspections
            /// fulfilled, the complete text is shown; one missing of either gives the error text.
            /// Zero of zero counts as complete.
            /// </summary>
            private void UpdateTopText()
            {
                if (_acceptedHints == _totalHints && _fulfilledInspections == _totalInspections)
                {
                    Text = ResourceDataManager.Get<string>("OverviewRequirementsCompleteText", "PeldeRel.Migration.Wizard.Resources");
                }
                else
                {
                    Text = ResourceDataManager.Get<string>("OverviewRequirementsErrorText", "PeldeRel.Migration.Wizard.Resources");
                }
            }

            private void UpdateStates(RequirementsReport requirementsReport)
            {
                _totalHints = requirementsReport.Hints.Count;
                _acceptedHints = requirementsReport.Hints.Count(x => x.IsChecked);

                _totalInspections = requirementsReport.Inspections.Count;
                // An inspection counts as fulfilled when the IsMigrateable extension returns true
                // for its result.
                _fulfilledInspections = requirementsReport.Inspections.Count(x => x.Result.IsMigrateable());

                _areaMappingConfigured = requirementsReport.AreaMappingConfiguration.IsValid;
                // All returns true on an empty confirmation list, so with no confirmations the
                // ArpImported check alone decides.
                _accessProtectionConfigured = requirementsReport.ArpImported.IsChecked &&
                                              requirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);
            }

            private void SetInitialState()
            {
                Enabled = true;
                Caption = ResourceDataManager.Get<string>("OverviewRequirementsCaptionText", "PeldeRel.Migration.Wizard.Resources");
                Text = ResourceDataManager.Get<string>("OverviewRequirementsInitialText", "PeldeRel.Migration.Wizard.Resources");
                TextImage = null;
                TextFont = GuiHelper.Font;
                TileItems.Clear();
            }            

            private void SetProgressState()
            {
                Enabled = true;
                TileItems.Clear();
            }

            private void SetWorkingState()
            {
                ActiveSmartPart = null;
                IsWorkingState = true;
                Enabled = true;
                Caption = ResourceDataManager.Get<string>("OverviewRequirementsCaptionText", "PeldeRel.Migration.Wizard.Resources");

                // UpdateTopText depends on UpdateStates having run for this report, which
                // SetRequirementsReport ensures before calling this method.
                UpdateTopText();
                // The list is cleared first, so a repeated call never leaves more than five items.
                TileItems.Clear();
                TileItems.Add(CreateDataQualityTile());
                TileItems.Add(CreateInspectionTileItem());
                TileItems.Add(CreateAreaMappingTileItem());
                TileItems.Add(CreateAccessProtectionTileItem());
                TileItems.Add(CreateHintsTileItem());
            }

            /// <summary>
            /// Reads the report's data quality results directly. An up-to-date run with one or more
            /// important errors gives the warning image with the incomplete text. An up-to-date run
            /// with zero errors gives the complete image and text. A run that is not up to date
            /// gives the incomplete text with no image, whatever the error count.
            /// </summary>
            private TileItem CreateDataQualityTile()
            {
                if (RequirementsReport.DataQualityReport.LastRunUpToDate)
                {
                    if (RequirementsReport.DataQualityReport.ImportantErrorCount > 0)
                    {
                        return new TileItemBuilder(DataQualityKey)
                            .WithImage(CompleteWithWarningImage, TileItemContentPosition.Text)
                            .WithText(ResourceDataManager.Get<string>("OverviewRequirementsDataQualityIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                            .Build();
                    }

                    return new TileItemBuilder(DataQualityKey)
                        .WithImage(CompleteImage, TileItemContentPosition.Text)
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsDataQualityCompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                return new TileItemBuilder(DataQualityKey)
                    .WithText(ResourceDataManager.Get<string>("OverviewRequirementsDataQualityIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                    .Build();
            }

            private TileItem CreateHintsTileItem()
            {
                // Example: 5 hints with 3 checked leaves 2 missing, so the tile shows the count 2
                // followed by the plural incomplete text. One missing hint uses the singular text,
                // and zero missing gives the complete image and text.
                var missingHints = _totalHints - _acceptedHints;
                if (missingHints == 0)
                {
                    return new TileItemBuilder(HintsKey)
                        .WithImage(CompleteImage, TileItemContentPosition.Text)
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsCompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                if (missingHints == 1)
                {
                    return new TileItemBuilder(HintsKey)
                        .WithText(missingHints.ToString(CultureInfo.CurrentUICulture))
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsSingleIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                return new TileItemBuilder(HintsKey)
                    .WithText(missingHints.ToString(CultureInfo.CurrentUICulture))
                    .WithText(ResourceDataManager.Get<string>("OverviewRequirementsHintsIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                    .Build();
            }

            /// <summary>
            /// Follows the same pattern as the hints tile, using total minus fulfilled inspections;
            /// only the fully fulfilled case gets an image, which GetInspectionImage chooses.
            /// </summary>
            private TileItem CreateInspectionTileItem()
            {
                var missingInspections = _totalInspections - _fulfilledInspections;
                if (missingInspections == 0)
                {
                    return new TileItemBuilder(InspectionsKey)
                        .WithImage(GetInspectionImage(), TileItemContentPosition.Text)
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionCompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                if (missingInspections == 1)
                {
                    return new TileItemBuilder(InspectionsKey)
                        .WithText(missingInspections.ToString(CultureInfo.CurrentUICulture))
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionSingleIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                return new TileItemBuilder(InspectionsKey)
                    .WithText(missingInspections.ToString(CultureInfo.CurrentUICulture))
                    .WithText(ResourceDataManager.Get<string>("OverviewRequirementsInspectionIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                    .Build();
            }

            /// <summary>
            /// Checks the stored report's inspections. It returns no image if any result is not
            /// migrateable, the warning image if every result is migrateable but some result counts
            /// as failed, and otherwise the plain complete image.
            /// </summary>
            private Image GetInspectionImage()
            {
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

            private TileItem CreateAreaMappingTileItem()
            {
                if (_areaMappingConfigured)
                {
                    return new TileItemBuilder(AreaMappingKey)
                        .WithImage(CompleteImage, TileItemContentPosition.Text)
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsAreaMappingCompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                return new TileItemBuilder(AreaMappingKey)
                    .WithText(ResourceDataManager.Get<string>("OverviewRequirementsAreaMappingIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                    .Build();
            }

            /// <summary>
            /// Complete only when ArpImported is checked and every access protection confirmation
            /// is checked, as combined in UpdateStates.
            /// </summary>
            private TileItem CreateAccessProtectionTileItem()
            {
                if (_accessProtectionConfigured)
                {
                    return new TileItemBuilder(AccessProtectionKey)
                        .WithImage(CompleteImage, TileItemContentPosition.Text)
                        .WithText(ResourceDataManager.Get<string>("OverviewRequirementsAccessProtectionCompleteText", "PeldeRel.Migration.Wizard.Resources"))
                        .Build();
                }

                return new TileItemBuilder(AccessProtectionKey)
                    .WithText(ResourceDataManager.Get<string>("OverviewRequirementsAccessProtectionIncompleteText", "PeldeRel.Migration.Wizard.Resources"))
                    .Build();
            }
            
            /// <summary>
            /// Each Update method assumes TileItems already holds five items, which is true while
            /// IsWorkingState is set; indexing into an emptied list would throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            private void UpdateDataQuality()
            {
                TileItems[DataQualityIndex] = CreateDataQualityTile();
            }
            
            private void UpdateHints()
            {
                TileItems[HintsIndex] = CreateHintsTileItem();
            }
            
            private void UpdateInspections()
            {
                TileItems[InspectionsIndex] = CreateInspectionTileItem();
            }
            
            private void UpdateAreaMapping()
            {
                TileItems[AreaMappingIndex] = CreateAreaMappingTileItem();
            }
            
            private void UpdateAccessProtection()
            {
                TileItems[AccessProtectionIndex] = CreateAccessProtectionTileItem();
            }
        }
    }
