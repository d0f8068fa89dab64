// The export wizard's own copy of 028's AreaMappingViewModel.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Builds the data behind the area-mapping step. Captions and icons are loaded once at
 * construction. On each SetRequirementsReport the view model copies the report's mappings and, for
 * each classic area Guid, keeps one list of client-related DMS areas and one of case-file-related
 * DMS areas to choose from. These lists stay the same BindingList objects across reports and are
 * updated in place: entries that are disabled, gone or already held as another mapping's primary
 * choice are removed, and free ones are inserted again. AreaNamesConfigurationViewModel takes a
 * one-time filtered set of DMS areas, and UiArea is the notifying item stored in the choice lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using PeldeRel.FeatureToggle;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.AreaConfiguration.ViewModels
{
    /// <summary>
    /// Holds texts, the enabled state and the per-classic-area choice lists. Everything except
    /// captions and images is recomputed from the RequirementsReport given to
    /// SetRequirementsReport, so the report-dependent properties mean nothing before that call.
    /// </summary>
    public class AreaMappingViewModel: ViewModelBase
    {
        #region Fields

        private const string ResourceAssembly = "PeldeRel.Migration.Wizard.Export.Resources";

        private readonly IResourceDataManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;
        /// <summary>
        /// Keyed by classic area Guid. Entries are added or overwritten on each report but never
        /// removed, so a classic area dropped from a later report stays here.
        /// </summary>
        private IDictionary<Guid, AreaClassic> _areasDmsClassic;
        /// <summary>
        /// One choice list per classic area Guid. Each list starts with a "no selection" item whose
        /// Id is null, followed by the enabled client-related DMS areas in report order.
        /// </summary>
        private IDictionary<Guid, BindingList<UiArea>> _areasDocumentsClientRelated;
        /// <summary>
        /// Same shape as the client-related lists, but filled from case-file-related DMS areas.
        /// </summary>
        private IDictionary<Guid, BindingList<UiArea>> _areasDocumentsCaseFileRelated;
        private IList<AreaMapping> _areaMappings;

        #endregion

        #region Public Properties

        public RequirementsReport RequirementsReport { get; private set; }

        #region Static Text Properties 

        public bool IsEnabled { get; private set; }
        public string CaptionText { get; private set; }
        public string DescriptionText { get; private set; }
        public string DescriptionTextForMittelstand { get; private set; }
        public bool HintStandardAreasNotMappedVisible { get; private set; }
        public Image HintStandardAreasNotMappedImage { get; private set; }
        public string HintStandardAreasNotMappedText { get; private set; }
        public bool ConfigureAreasVisible { get; private set; }
        public string ConfigureAreasDescriptionText { get; private set; }
        public string ConfigureAreasButtonText { get; private set; }
        public string CaptionDmsClassicAreaIdText { get; private set; }
        public string CaptionDmsClassicAreasText { get; private set; }
        public string CaptionDocumentsClientsText { get; private set; }
        public string CaptionDocumentsClientsTextForMittelstand { get; private set; }
        public string CaptionDocumentsCaseFileText { get; private set; }
        /// <summary>
        /// These dictionaries are created on first read, so callers never get null, even before any
        /// report has been set.
        /// </summary>
        public IDictionary<Guid, AreaClassic> AreasDmsClassic => _areasDmsClassic ?? (_areasDmsClassic = new Dictionary<Guid, AreaClassic>());
        public IDictionary<Guid, BindingList<UiArea>> AreasDocumentsClientRelated => _areasDocumentsClientRelated ?? (_areasDocumentsClientRelated = new Dictionary<Guid, BindingList<UiArea>>());
        public IDictionary<Guid, BindingList<UiArea>> AreasDocumentsCaseFileRelated => _areasDocumentsCaseFileRelated ?? (_areasDocumentsCaseFileRelated = new Dictionary<Guid, BindingList<UiArea>>());
        /// <summary>
        /// Replaced by the report's mapping list on every report; IsAreaAlreadyUsed searches it to
        /// find areas that are already taken.
        /// </summary>
        public IList<AreaMapping> AreaMappings
        {
            get => _areaMappings ?? (_areaMappings = new List<AreaMapping>());
            private set => _areaMappings = value;
        }
        public bool IsCaseFileColumnVisible { get; private set; }
        public bool IsErrorProviderVisible { get; private set; }
        public string ErrorProviderText { get; private set; }
        public Icon ErrorProviderIcon { get; private set; }
        public string EmptyClientCellText { get; private set; }
        public string EmptyCaseFileCellText { get; private set; }
        public string CheckBoxText { get; private set; }
        public string CheckBoxTextForMittelstand { get; private set; }
        public bool CheckBoxChecked { get; private set; }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Captions and images depend only on the resource manager, so they are read once here;
        /// everything else waits for SetRequirementsReport.
        /// </summary>
        public AreaMappingViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;

            SetStaticTexts();
            SetStaticImages();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The order matters: UpdateAreasAndMappings assigns AreaMappings before it rebuilds the
        /// lists, because IsAreaAlreadyUsed reads it. Every Update step dereferences the report, so
        /// a null report throws in UpdateIsEnabled before anything else is recomputed.
        /// </summary>
        public void SetRequirementsReport(RequirementsReport requirementsReport)
        {
            RequirementsReport = requirementsReport;

            UpdateIsEnabled();
            UpdateHints();
            UpdateAreasAndMappings();
            UpdateConfigureAreasVisible();
            UpdateCheckBox();

            // IsCaseFileColumnVisible is set without a notification inside UpdateAreasAndMappings,
            // so its change is announced here once, after all lists are updated.
            FirePropertyChanged(nameof(IsCaseFileColumnVisible));
        }

        #endregion

        #region Private Methods

        private void SetStaticTexts()
        {
            CaptionText = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionText", ResourceAssembly);
            DescriptionText = _resourceDataManager.Get<string>("RequirementsAreaMappingDescriptionText", ResourceAssembly);
            DescriptionTextForMittelstand = _resourceDataManager.Get<string>("RequirementsAreaMappingDescriptionTextForMittelstand", ResourceAssembly);
            HintStandardAreasNotMappedText = _resourceDataManager.Get<string>("RequirementsAreaMappingHintStandardAreasNotMappedText", ResourceAssembly);
            ConfigureAreasDescriptionText = _resourceDataManager.Get<string>("RequirementsAreaMappingConfigureAreasDescriptionText", ResourceAssembly);
            ConfigureAreasButtonText = _resourceDataManager.Get<string>("RequirementsAreaMappingConfigureAreasButtonText", ResourceAssembly);
            CaptionDmsClassicAreaIdText = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionDmsClassicAreaIdText", ResourceAssembly);
            CaptionDmsClassicAreasText = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionDmsClassicAreasText", ResourceAssembly);
            CaptionDocumentsClientsText = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionDocumentsClientsText", ResourceAssembly);
            CaptionDocumentsClientsTextForMittelstand = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionDocumentsClientsTextForMittelstand", ResourceAssembly);
            CaptionDocumentsCaseFileText = _resourceDataManager.Get<string>("RequirementsAreaMappingCaptionDocumentsCaseFileText", ResourceAssembly);
            ErrorProviderText = _resourceDataManager.Get<string>("RequirementsAreaMappingErrorProviderText", ResourceAssembly);
            EmptyClientCellText = _resourceDataManager.Get<string>("RequirementsAreaMappingEmptyClientCellText", ResourceAssembly);
            EmptyCaseFileCellText = _resourceDataManager.Get<string>("RequirementsAreaMappingEmptyCaseFileCellText", ResourceAssembly);
            CheckBoxText = _resourceDataManager.Get<string>("RequirementsAreaMappingCheckBoxText", ResourceAssembly);
            CheckBoxTextForMittelstand = _resourceDataManager.Get<string>("RequirementsAreaMappingCheckBoxTextForMittelstand", ResourceAssembly);
        }

        private void SetStaticImages()
        {
            HintStandardAreasNotMappedImage = DpiDrawUtil
                .GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("SI_Information_ImageIcon", ResourceAssembly));

            ErrorProviderIcon = DpiDrawUtil
                .GetScaledSingleFrameIconFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", ResourceAssembly), new Size(16, 16));
        }

        /// <summary>
        /// The step is editable only when ArpImported is unchecked and the application is not
        /// read-only; either flag alone disables it.
        /// </summary>
        private void UpdateIsEnabled()
        {
            IsEnabled = !RequirementsReport.ArpImported.IsChecked && !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
        }

        /// <summary>
        /// The hint shows when no mapping has its primary choice on a standard DMS area. Example: a
        /// mapping with PrimaryMapping ClientRelated whose client-related choice has
        /// IsStandardAreaDms true makes Any true and hides the hint. A standard area chosen only on
        /// the non-primary side does not count, and a null IsStandardAreaDms counts as not
        /// standard.
        /// </summary>
        private void UpdateHints()
        {
            HintStandardAreasNotMappedVisible = !RequirementsReport.AreaMappingConfiguration
                .AreaMappings
                .Any(x =>
                    (x.DocumentsClientRelated.IsStandardAreaDms == true && x.DocumentsClientRelated.Type == x.PrimaryMapping) ||
                    (x.DocumentsCaseFileRelated.IsStandardAreaDms == true && x.DocumentsCaseFileRelated.Type == x.PrimaryMapping));
        }

        private void UpdateAreasAndMappings()
        {
            // This must come before the loop, because RemoveNotSelectableAreas and
            // IsAreaAlreadyUsed read AreaMappings while the lists are rebuilt.
            AreaMappings = RequirementsReport.AreaMappingConfiguration.AreaMappings;

            foreach (var areaDmsClassic in RequirementsReport.AreaMappingConfiguration.AreasDmsClassic)
            {
                AreasDmsClassic[areaDmsClassic.Guid] = areaDmsClassic;

                // True only when an existing item was renamed. Inserts and removals are announced
                // by the BindingList itself through ListChanged.
                if (UpdateBindingList(areaDmsClassic.Guid, AreasDocumentsClientRelated, AreaMappingType.ClientRelated))
                {
                    FirePropertyChanged(nameof(AreasDocumentsClientRelated));
                }

                if (UpdateBindingList(areaDmsClassic.Guid, AreasDocumentsCaseFileRelated, AreaMappingType.CaseFileRelated))
                {
                    FirePropertyChanged(nameof(AreasDocumentsCaseFileRelated));
                }
            }

            // True when at least one mapping's case-file choice is visible; with no mappings the
            // column is hidden.
            IsCaseFileColumnVisible = RequirementsReport.AreaMappingConfiguration.AreaMappings.Any(x => x.DocumentsCaseFileRelated.Visible);
        }

        /// <summary>
        /// Brings one classic area's list in line with the report. It keeps existing items and
        /// renames them if needed, removes disabled ones, inserts new enabled ones, and then strips
        /// items that cannot be chosen. Returns true only if some item was renamed.
        /// </summary>
        private bool UpdateBindingList(Guid areaDmsClassic, IDictionary<Guid, BindingList<UiArea>> dictionary, AreaMappingType areaMappingType)
        {
            var changed = false;

            var bindingList = GetBindingListForDmsClassicArea(areaDmsClassic, dictionary);

            var areas = RequirementsReport.AreaMappingConfiguration.AreasDms.Where(x => x.Type == areaMappingType).ToList();

            // The insert position starts after the "no selection" item at 0. It grows for every
            // kept or inserted item, so new items land in report order. Example: with list [none,
            // A(1), C(3)] and enabled areas 1, 2, 3, area 1 is found (index 2); area 2 is inserted
            // at 2, giving [none, A, B, C] (index 3); area 3 is found (index 4).
            var index = 1;
            foreach (var area in areas)
            {
                // Items are matched by Id. An enabled area missing from the list, including one
                // stripped on an earlier report as already used, is inserted again.
                var uiArea = bindingList.FirstOrDefault(x => x.Id == area.Id);

                // Existiert ein UiArea-Eintrag
                if (uiArea != null)
                {
                    // DmsArea ist nicht mehr enabled >> Remove
                    if (!area.Enabled)
                    {
                        // A removed item no longer occupies a slot, so index is not advanced.
                        bindingList.Remove(uiArea);
                        continue;
                    }

                    // Namen von UiArea updaten
                    if (uiArea.Name != area.Name)
                    {
                        uiArea.Name = area.Name;
                        // This is raised on the view model; the UiArea setter has already raised
                        // its own Name notification for the item.
                        FirePropertyChanged(nameof(UiArea.Name));

                        changed = true;
                    }

                    index++;
                }
                // Es existiert noch kein UiArea-Eintrag
                else if (area.Enabled)
                {
                    // transient hinzufügen
                    bindingList.Insert(index, new UiArea { Id = area.Id, IsStandardArea = area.IsStandardArea, Name = area.Name });
                    index++;
                }
            }

            // This runs after the loop, so it also sees items just inserted; an area inserted
            // above and then found in use is removed again in the same pass.
            RemoveNotSelectableAreas(areaDmsClassic, areaMappingType, bindingList, areas);
            
            return changed;
        }

        /// <summary>
        /// Creates the list on first use with the "no selection" item and stores it, so later
        /// reports update this same instance.
        /// </summary>
        private BindingList<UiArea> GetBindingListForDmsClassicArea(Guid areaDmsClassic, IDictionary<Guid, BindingList<UiArea>> dictionary)
        {
            BindingList<UiArea> bindingList;

            if (!dictionary.ContainsKey(areaDmsClassic))
            {
                bindingList = new BindingList<UiArea>
                {
                    new UiArea { Id = null, Name = _resourceDataManager.Get<string>("NoSelectionText", ResourceAssembly)}
                };

                dictionary[areaDmsClassic] = bindingList;
            }
            else
            {
                bindingList = dictionary[areaDmsClassic];
            }

            return bindingList;
        }

        /// <summary>
        /// The "no selection" item is never removed because its Id is null.
        /// </summary>
        private void RemoveNotSelectableAreas(Guid areaDmsClassic, AreaMappingType areaMappingType, 
            BindingList<UiArea> bindingList, IEnumerable<AreaDms> areas)
        {
            var areaMapping = RequirementsReport.AreaMappingConfiguration.AreaMappings
                .FirstOrDefault(x => x.AreaDmsClassic == areaDmsClassic);

            // This is the classic area's current choice for the list's type. It is null when the
            // classic area has no mapping, and then no item counts as its own selection.
            var areaMappingChoice = areaMappingType == AreaMappingType.ClientRelated
                ? areaMapping?.DocumentsClientRelated
                : areaMapping?.DocumentsCaseFileRelated;

            // Removes items whose Id is no longer among the report's areas of this type, or that
            // another mapping already holds as its primary choice. ToList takes a snapshot first,
            // because removing from a BindingList while enumerating it would throw.
            foreach (var uiArea in bindingList.Where(x => x.Id != null && 
                                                    (areas.FirstOrDefault(y => y.Id == x.Id) == null || 
                                                     IsAreaAlreadyUsed(x, areaMappingChoice))).ToList())
            {
                bindingList.Remove(uiArea);
            }
        }

        /// <summary>
        /// An area stays selectable for the classic area that already chose it; otherwise it counts
        /// as used when any mapping holds it on that mapping's primary side.
        /// </summary>
        private bool IsAreaAlreadyUsed(UiArea uiArea, AreaMappingChoice areaMappingChoice)
        {
            // Example: for the client list of classic area G1, whose client choice is 5, item 5
            // skips the search and stays. Item 7 is removed if mapping G2 has PrimaryMapping
            // ClientRelated and a client-related AreaDms of 7, but it is kept if G2 holds 7 only
            // on its non-primary side.
            if (areaMappingChoice?.AreaDms != uiArea.Id)
            {
                var alreadyUsed = (AreaMappings.FirstOrDefault(x =>
                                                                x.PrimaryMapping == AreaMappingType.ClientRelated
                                                                && x.DocumentsClientRelated.AreaDms == uiArea.Id)
                                ?? AreaMappings.FirstOrDefault(x =>
                                                                x.PrimaryMapping == AreaMappingType.CaseFileRelated
                                                                && x.DocumentsCaseFileRelated.AreaDms == uiArea.Id));

                if (alreadyUsed != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Visibility follows the "AreaMappingExpertMode" feature flag, which is read again on
        /// every report.
        /// </summary>
        private void UpdateConfigureAreasVisible()
        {
            ConfigureAreasVisible = Feature.IsActive("AreaMappingExpertMode");
        }

        private void UpdateCheckBox()
        {
            CheckBoxChecked = RequirementsReport.AreaMappingConfiguration.Confirmation.IsChecked;
            // The error provider is shown exactly when the confirmation is checked, so the two
            // flags change together.
            IsErrorProviderVisible = CheckBoxChecked;
        }

        #endregion
    }

    /// <summary>
    /// Supplies captions and a list of DMS areas filtered by Id, with OK and Cancel texts taken
    /// from the dialog resources. The list is filled from the first report that yields any matching
    /// area.
    /// </summary>
    public class AreaNamesConfigurationViewModel: ViewModelBase
    {
        #region Fields

        private const string ResourceAssembly = "PeldeRel.Migration.Wizard.Export.Resources";

        private readonly IResourceDataManager _resourceDataManager;

        #endregion

        #region Public Properties

        public RequirementsReport RequirementsReport { get; private set; }

        public string HeadlineText { get; private set; }
        public string NameBrvCaptionText { get; private set; }
        public string AreaDescriptionCaptionText { get; private set; }
        public string AreaTypeCaptionText { get; private set; }
        public string ButtonOkText { get; private set; }
        public string ButtonCancelText { get; private set; }

        /// <summary>
        /// Never replaced, only filled by UpdateAreas, so anything bound to it keeps the same list.
        /// </summary>
        public BindingList<AreaDms> AreasDms { get; } = new BindingList<AreaDms>();

        #endregion

        #region Constructor

        public AreaNamesConfigurationViewModel(IResourceDataManager resourceDataManager)
        {
            _resourceDataManager = resourceDataManager;

            SetStaticTexts();
        }

        #endregion

        #region Public methods

        public void SetRequirementsReport(RequirementsReport requirementsReport)
        {
            RequirementsReport = requirementsReport;

            UpdateAreas();
        }

        #endregion
        
        #region Private Methods

        private void SetStaticTexts()
        {
            HeadlineText = _resourceDataManager.Get<string>("RequirementsAreaNamesConfigurationHeadlineText", ResourceAssembly);
            NameBrvCaptionText = _resourceDataManager.Get<string>("RequirementsAreaNamesConfigurationNameBrvCaptionText", ResourceAssembly);
            AreaDescriptionCaptionText = _resourceDataManager.Get<string>("RequirementsAreaNamesConfigurationAreaDescriptionCaptionText", ResourceAssembly);
            AreaTypeCaptionText = _resourceDataManager.Get<string>("RequirementsAreaNamesConfigurationAreTypeCaptionText", ResourceAssembly);
			ButtonOkText = _resourceDataManager.Get<string>("DialogOkText", ResourceAssembly);
			ButtonCancelText = _resourceDataManager.Get<string>("DialogCancelText", ResourceAssembly);
        }

        private void UpdateAreas()
        {
            // Mittelstands Bereiche von DMSKlassik sind in der Range 61 - 69
            const int minArea = 60;
            const int maxArea = 70;

            // Existing areas are not supported in UI
            if (AreasDms.Any())
            {
                return;
            }

            foreach (var area in RequirementsReport.AreaMappingConfiguration.AreasDms)
            {
                // Area type and Enabled are not checked; only the Id decides, and the strict
                // comparisons skip 60 and 70 themselves.
                if (area.Id > minArea && area.Id < maxArea)
                {
                    AreasDms.Add(area);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Item of the choice lists, where an Id of null marks the "no selection" entry. Each setter
    /// raises PropertyChanged only when the value actually changes, so assigning the same value is
    /// silent.
    /// </summary>
    public class UiArea: INotifyPropertyChanged
    {
        #region Fields

        private string _name;
        private int? _id;
        private bool _isStandardArea;

        #endregion

        #region Public Properties

        [DisplayName("Bereichsbezeichnung")]
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;

                FirePropertyChanged(nameof(Name));
            }
        }

        [DisplayName("ID")]
        public int? Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;

                FirePropertyChanged(nameof(Id));
            }
        }

        public bool IsStandardArea
        {
            get => _isStandardArea;
            set
            {
                if (_isStandardArea == value)
                {
                    return;
                }

                _isStandardArea = value;

                FirePropertyChanged(nameof(IsStandardArea));
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Dieser Event wird ausgelöst, wenn sich eine public property ändert.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Führt ein Auslösen des PropertyChangedEvents aus
        /// </summary>
        /// <param name="propertyName">
        /// Der Name der Property, die das Auslösen ausgelöst hat.
        /// Wenn kein Wert angegeben ist, so wird der Name der Methode übergeben, der dieser Methode aufruft.
        /// </param>
        protected virtual void FirePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
