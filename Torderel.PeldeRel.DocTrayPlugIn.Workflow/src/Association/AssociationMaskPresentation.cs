/*
 * Presentation behind the association (chambers) filing mask (project's own), written from its callers:
 * 071's AssociationArchiveDataView (the properties its controls bind, the lists of its combo boxes,
 * the browse buttons) and 002's InitialIndexDataProvider and ExtendedTopicDataProvider, modelled on
 * the tax office's IndexMaskPresentation. CreateNewIndexData resets the fields with notifications
 * suspended, gives them the initial values of the InitialIndexDataProvider (client, document status,
 * priority, the user's area, author, today's date), restores the document's stored index data and
 * takes the baseline (the initial values) and the previous snapshot. StoreIndexData and
 * RestoreIndexData turn the fields into key/value items and back. Area, folder and register narrow the topic rules
 * (ExtendedTopicDataProvider); a chosen topic rule goes through the topic rule manager as on the
 * tax office's mask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using PeldeRel.Dokumentekorb.Data;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DocTrayPlugIn.Bll.PresentationModel;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Globals;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association
{
    public sealed class AssociationMaskPresentation : PresentationBase, IAssociationMaskPresentation, IBetreffKniggeInformation
    {
        /// <summary>The form configuration (mask part) of the association archive data.</summary>
        public const string FormConfigurationKey = "ProgramPart.AssociationArchive";

        private readonly InitialIndexDataProvider _initialIndexDataProvider;
        private readonly ExtendedTopicDataProvider _extendedTopicDataProvider;
        private IBetreffKniggeManager _betreffKniggeManager;
        private IList<IMandant> _clients;
        private IList<ILehrgang> _coursesOfLectures;
        private IList<IEreignis> _occasions;
        private IList<IAktenzeichen> _referenceNumbers;
        private IList<IPerson> _persons;
        private IList<IBenutzer> _dmsUsers;
        private IList<IBenutzer> _dmsAuthors;
        private IList<IFundstelle> _placesOfFindings;
        private IList<IPrioritaet> _priorities;
        private readonly List<string> _selectedNoticeUsers = new List<string>();
        private string _selectedClientId;
        private string _selectedCourseOfLecture;
        private string _selectedOccasion;
        private string _selectedReferenceNumber;
        private string _selectedPerson;
        private string _selectedDmsUser;
        private string _selectedDmsAuthor;
        private string _selectedPlaceOfFinding;
        private string _selectedPriority;
        private string _topicExtension;
        private DateTime? _documentDate;
        private DateTime? _dateOfInboundCommunication;
        private DateTime? _dateOfOutboundCommunication;
        private DateTime? _documentDeleteDate;
        private bool _templateCheck;

        public AssociationMaskPresentation([ServiceDependency] WorkItem workItem) : base(workItem)
        {
            using (TraceMethod(workItem))
            {
                _initialIndexDataProvider = new InitialIndexDataProvider(workItem);
                _extendedTopicDataProvider = new ExtendedTopicDataProvider(DmsDataAccess);
                CreateNewIndexData(false);
            }
        }

        #region lists

        public IList<IMandant> Clients => _clients ?? (_clients = DmsDataAccess.ReadAlleMandanten());

        public IList<ILehrgang> CoursesOfLectures => _coursesOfLectures ?? (_coursesOfLectures = DmsDataAccess.ReadAllActiveCoursesOfLecture());

        public IList<IEreignis> Occasions => _occasions ?? (_occasions = DmsDataAccess.ReadAllOccasions());

        public IList<IAktenzeichen> ReferenceNumbers => _referenceNumbers ?? (_referenceNumbers = DmsDataAccess.ReadActiveReferenceNumbers());

        public IList<IPerson> Persons => _persons ?? (_persons = DmsDataAccess.ReadAllActivePersons());

        /// <summary>The archive's users, read once; the users the initial area and the author come from.</summary>
        public IList<IBenutzer> DmsUsers => _dmsUsers ?? (_dmsUsers = DmsDataAccess.ReadBenutzer());

        /// <summary>The users offered as responsible.</summary>
        public IList<IBenutzer> DmsUsersFiltered => DmsUsers;

        /// <summary>The users offered as author (a list of its own, so the two combo boxes keep their own position).</summary>
        public IList<IBenutzer> DmsAuthors => _dmsAuthors ?? (_dmsAuthors = new List<IBenutzer>(DmsUsers));

        public IList<IFundstelle> PlacesOfFindings => _placesOfFindings ?? (_placesOfFindings = DmsDataAccess.ReadAllPlacesOfFinding());

        public IList<IPrioritaet> Priorities => _priorities ?? (_priorities = DmsDataAccess.ReadAllPriorities());

        public IList<IBetreffKnigge> TopicRules => _extendedTopicDataProvider.TopicRules;

        /// <summary>The topic rules of the selected area, folder and register (the same list object from the first refresh on).</summary>
        public BindingList<IBetreffKnigge> TopicRulesFiltered => _extendedTopicDataProvider.TopicRulesFiltered;

        /// <summary>The areas, narrowed to the current user's area (with the empty entry) where the user has one.</summary>
        protected override IList<IBereich> ReadBereich()
        {
            var areas = new List<IBereich>(base.ReadBereich() ?? new List<IBereich>());
            _initialIndexDataProvider.FilterAreaForCurrentUser(areas, DmsUsers);
            return areas;
        }

        #endregion

        #region selections

        public string SelectedClientId
        {
            get => _selectedClientId;
            set => SetField(ref _selectedClientId, value, nameof(SelectedClientId));
        }

        public string SelectedCourseOfLecture
        {
            get => _selectedCourseOfLecture;
            set => SetField(ref _selectedCourseOfLecture, value, nameof(SelectedCourseOfLecture), nameof(HasSelectedCourseOfLecture));
        }

        public string SelectedOccasion
        {
            get => _selectedOccasion;
            set => SetField(ref _selectedOccasion, value, nameof(SelectedOccasion), nameof(HasSelectedOccasion));
        }

        public string SelectedReferenceNumber
        {
            get => _selectedReferenceNumber;
            set => SetField(ref _selectedReferenceNumber, value, nameof(SelectedReferenceNumber), nameof(HasSelectedReferenceNumber));
        }

        public string SelectedPerson
        {
            get => _selectedPerson;
            set => SetField(ref _selectedPerson, value, nameof(SelectedPerson), nameof(HasSelectedPerson));
        }

        public string SelectedDmsUser
        {
            get => _selectedDmsUser;
            set => SetField(ref _selectedDmsUser, value, nameof(SelectedDmsUser));
        }

        public string SelectedDmsAuthor
        {
            get => _selectedDmsAuthor;
            set => SetField(ref _selectedDmsAuthor, value, nameof(SelectedDmsAuthor));
        }

        public string SelectedPlaceOfFinding
        {
            get => _selectedPlaceOfFinding;
            set => SetField(ref _selectedPlaceOfFinding, value, nameof(SelectedPlaceOfFinding));
        }

        public string SelectedPriority
        {
            get => _selectedPriority;
            set => SetField(ref _selectedPriority, value, nameof(SelectedPriority));
        }

        public bool HasSelectedPerson => !string.IsNullOrEmpty(SelectedPerson);

        public bool HasSelectedCourseOfLecture => !string.IsNullOrEmpty(SelectedCourseOfLecture);

        public bool HasSelectedOccasion => !string.IsNullOrEmpty(SelectedOccasion);

        public bool HasSelectedReferenceNumber => !string.IsNullOrEmpty(SelectedReferenceNumber);

        /// <summary>
        /// The chosen topic rule (kept in the filtered list by the topic data provider). Outside a
        /// refresh of the index data, the topic rule manager applies the rule to the mask's fields.
        /// </summary>
        public string SelectedTopicRule
        {
            get => _extendedTopicDataProvider.SelectedTopicRule;
            set
            {
                using (TraceMethod(value))
                {
                    if (_extendedTopicDataProvider.SelectedTopicRule == value)
                    {
                        return;
                    }

                    _extendedTopicDataProvider.SelectedTopicRule = value;
                    RefreshSelectedTopicRuleFirePropertyChanged();
                    if (!SuspendWhileRefreshingIndexData)
                    {
                        BetreffKniggeManager.SetFields(this);
                    }
                }
            }
        }

        public string TopicExtension
        {
            get => _topicExtension;
            set => SetField(ref _topicExtension, value, nameof(TopicExtension));
        }

        /// <summary>The topic can be edited unless a topic rule is chosen and the topic rule manager locks the topic.</summary>
        public bool TopicEnabled => string.IsNullOrEmpty(SelectedTopicRule) || !BetreffKniggeManager.CheckKzDisableBetreff();

        public bool TopicDisabled => !TopicEnabled;

        /// <summary>The topic extension can be edited once a topic rule is chosen.</summary>
        public bool TopicExtensionEnabled => !string.IsNullOrEmpty(SelectedTopicRule);

        public DateTime? DocumentDate
        {
            get => _documentDate;
            set => SetField(ref _documentDate, value, nameof(DocumentDate));
        }

        public DateTime? DateOfInboundCommunication
        {
            get => _dateOfInboundCommunication;
            set => SetField(ref _dateOfInboundCommunication, value, nameof(DateOfInboundCommunication));
        }

        public DateTime? DateOfOutboundCommunication
        {
            get => _dateOfOutboundCommunication;
            set => SetField(ref _dateOfOutboundCommunication, value, nameof(DateOfOutboundCommunication));
        }

        public DateTime? DocumentDeleteDate
        {
            get => _documentDeleteDate;
            set => SetField(ref _documentDeleteDate, value, nameof(DocumentDeleteDate));
        }

        public bool TemplateCheck
        {
            get => _templateCheck;
            set
            {
                if (_templateCheck != value)
                {
                    _templateCheck = value;
                    FirePropertyChanged(nameof(TemplateCheck));
                }
            }
        }

        /// <summary>The users to be notified, as their names joined by ", " (the text box's form); setting it splits it again.</summary>
        public string SelectedNoticeUsersAsString
        {
            get => string.Join(", ", _selectedNoticeUsers);
            set
            {
                var users = (value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).Where(u => u.Length > 0).ToList();
                if (users.SequenceEqual(_selectedNoticeUsers))
                {
                    return;
                }

                _selectedNoticeUsers.Clear();
                _selectedNoticeUsers.AddRange(users);
                FirePropertyChanged(nameof(SelectedNoticeUsersAsString));
            }
        }

        MailType IBetreffKniggeInformation.MailAction => MailType.None;

        /// <summary>The association mask has one kind of index data (no data type to choose).</summary>
        string IBetreffKniggeInformation.SelectedIndexDataType => null;

        public override string IndexDataFormConfigurationKey { get; set; } = FormConfigurationKey;

        /// <summary>Announces the selected topic rule and the topic fields that depend on it (also after the topic data provider refreshed its list).</summary>
        public void RefreshSelectedTopicRuleFirePropertyChanged()
        {
            FirePropertyChanged(nameof(SelectedTopicRule));
            FirePropertyChanged(nameof(TopicEnabled));
            FirePropertyChanged(nameof(TopicDisabled));
            FirePropertyChanged(nameof(TopicExtensionEnabled));
        }

        /// <summary>After each change of area, folder or register the topic rules are narrowed to them.</summary>
        protected override void UpdateTopic()
        {
            _extendedTopicDataProvider.RefreshTopicRulesFiltered(this, SuspendWhileRefreshingIndexData, SelectedBereich, SelectedOrdner, SelectedRegister);
        }

        #endregion

        #region index data

        public override void CreateNewIndexData(bool withRestore)
        {
            using (TraceMethod(withRestore))
            {
                SuspendWhileRefreshingIndexData = true;
                try
                {
                    base.CreateNewIndexData(withRestore);
                    SelectedTopicRule = null;
                    TopicExtension = string.Empty;
                    SelectedCourseOfLecture = null;
                    SelectedOccasion = null;
                    SelectedReferenceNumber = null;
                    SelectedPerson = null;
                    SelectedDmsUser = null;
                    SelectedPlaceOfFinding = null;
                    SelectedNoticeUsersAsString = null;
                    DateOfInboundCommunication = null;
                    DateOfOutboundCommunication = null;
                    DocumentDeleteDate = null;
                    TemplateCheck = false;

                    // Feldvorbelegung
                    SelectedClientId = _initialIndexDataProvider.GetInitialClientId(Clients);
                    SelectedDocumentStatus = _initialIndexDataProvider.GetInitialDocumentStatusId(DocumentStatus);
                    SelectedPriority = _initialIndexDataProvider.GetInitialPrioritaetId(Priorities);
                    SelectedBereich = _initialIndexDataProvider.GetInitialArea(Bereich, DmsUsers);
                    SelectedDmsAuthor = _initialIndexDataProvider.GetInitialDmsAuthorId();
                    DocumentDate = _initialIndexDataProvider.GetInitialDocumentDate();
                    BaselineIndexData = GetBaselineIndexData();

                    if (withRestore && Document != null)
                    {
                        RestoreIndexData(Document.Container != null ? Document.Container.IndexData : Document.IndexData);
                    }
                }
                finally
                {
                    SuspendWhileRefreshingIndexData = false;
                    foreach (var propertyChange in QueuedPropertyChanges.ToList())
                    {
                        FirePropertyChanged(propertyChange);
                    }

                    QueuedPropertyChanges.Clear();

                    // The topic rules of the final area, folder and register (during the refresh the list holds them all).
                    UpdateTopic();
                    PreviousIndexData = StoreIndexData();
                }
            }
        }

        public override string StoreIndexData()
        {
            using (TraceMethod())
            {
                base.StoreIndexData();
                Add("IndexMask.FormConfiguration", IndexDataFormConfigurationKey);
                Add("IndexMask.Client", SelectedClientId);
                Add("IndexMask.ReferenceNumber", SelectedReferenceNumber);
                Add("IndexMask.Person", SelectedPerson);
                Add("IndexMask.CourseOfLecture", SelectedCourseOfLecture);
                Add("IndexMask.Occasion", SelectedOccasion);
                Add("IndexMask.Responsible", SelectedDmsUser);
                Add("IndexMask.Author", SelectedDmsAuthor);
                Add("IndexMask.NoticeEmployees", SelectedNoticeUsersAsString);
                Add("IndexMask.Priority", SelectedPriority);
                Add("IndexMask.PlaceOfFinding", SelectedPlaceOfFinding);
                Add("IndexMask.TopicRules", SelectedTopicRule);
                Add("IndexMask.TopicExtension", TopicExtension);
                Add("IndexMask.DocumentDate", DateTimeHelper.ToDeString(DocumentDate));
                Add("IndexMask.DateOfInboundCommunication", DateTimeHelper.ToDeString(DateOfInboundCommunication));
                Add("IndexMask.DateOfOutboundCommunication", DateTimeHelper.ToDeString(DateOfOutboundCommunication));
                Add("IndexMask.DocumentDeleteDate", DateTimeHelper.ToDeString(DocumentDeleteDate));
                Add("IndexMask.CheckTemplate", TemplateCheck.ToString(CultureInfo.InvariantCulture));
                var result = SerializeIndexData(StoredIndexData);
                TraceReturnValue(result);
                return result;
            }
        }

        /// <summary>Applies serialized index data to the mask; unknown keys and empty values (an empty date is stored as 01.01.0001) leave the current value.</summary>
        public void RestoreIndexData(string serializedIndexData)
        {
            using (TraceMethod(serializedIndexData))
            {
                var indexData = DeserializeIndexData(serializedIndexData);
                if (indexData?.IndexDataItems == null)
                {
                    return;
                }

                foreach (var item in indexData.IndexDataItems.Where(i => !string.IsNullOrEmpty(i.Value)))
                {
                    switch (item.Key)
                    {
                        case "IndexMask.Area": SelectedBereich = item.Value; break;
                        case "IndexMask.Folder": SelectedOrdner = item.Value; break;
                        case "IndexMask.Register": SelectedRegister = item.Value; break;
                        case "IndexMask.Topic": Topic = item.Value; break;
                        case "IndexMask.DocumentState": SelectedDocumentStatus = item.Value; break;
                        case "IndexMask.Note": Note = item.Value; break;
                        case "IndexMask.Client": SelectedClientId = item.Value; break;
                        case "IndexMask.ReferenceNumber": SelectedReferenceNumber = item.Value; break;
                        case "IndexMask.Person": SelectedPerson = item.Value; break;
                        case "IndexMask.CourseOfLecture": SelectedCourseOfLecture = item.Value; break;
                        case "IndexMask.Occasion": SelectedOccasion = item.Value; break;
                        case "IndexMask.Responsible": SelectedDmsUser = item.Value; break;
                        case "IndexMask.Author": SelectedDmsAuthor = item.Value; break;
                        case "IndexMask.NoticeEmployees": SelectedNoticeUsersAsString = item.Value; break;
                        case "IndexMask.Priority": SelectedPriority = item.Value; break;
                        case "IndexMask.PlaceOfFinding": SelectedPlaceOfFinding = item.Value; break;
                        case "IndexMask.TopicRules": SelectedTopicRule = item.Value; break;
                        case "IndexMask.TopicExtension": TopicExtension = item.Value; break;
                        case "IndexMask.CheckTemplate": TemplateCheck = string.Equals(item.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase); break;
                        case "IndexMask.ReminderDate": ReminderDate = ParseDate(item.Value, ReminderDate); break;
                        case "IndexMask.DocumentDate": DocumentDate = ParseDate(item.Value, DocumentDate); break;
                        case "IndexMask.DateOfInboundCommunication": DateOfInboundCommunication = ParseDate(item.Value, DateOfInboundCommunication); break;
                        case "IndexMask.DateOfOutboundCommunication": DateOfOutboundCommunication = ParseDate(item.Value, DateOfOutboundCommunication); break;
                        case "IndexMask.DocumentDeleteDate": DocumentDeleteDate = ParseDate(item.Value, DocumentDeleteDate); break;
                    }
                }
            }
        }

        private void Add(string key, string value) => StoredIndexData.IndexDataItems.Add(new IndexDataItem(key, value));

        /// <summary>
        /// The values the mask gives a new document (client, document status, priority, area, author, document date), as
        /// the company and tax-office masks take theirs: a field left at one of them is no change, a value cleared back
        /// to empty is one.
        /// </summary>
        private SerializedIndexData GetBaselineIndexData()
        {
            var baselineIndexData = new SerializedIndexData();
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Client", SelectedClientId));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentState", SelectedDocumentStatus));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Priority", SelectedPriority));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Area", SelectedBereich));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Author", SelectedDmsAuthor));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentDate", DateTimeHelper.ToDeString(DocumentDate)));
            AddBaseLineZUGFeRDInfos(baselineIndexData);
            return baselineIndexData;
        }

        private static DateTime? ParseDate(string value, DateTime? current) => DateTimeHelper.TryParse(value, out var date) && date > DateTime.MinValue ? date : current;

        #endregion

        #region browsing

        /// <summary>Lets the user pick the users to be notified (the archive's user selection dialog).</summary>
        public void BrowseMultipleUsers()
        {
            using (TraceMethod())
            {
                var users = DmsDataAccess.BrowseMultipleUsers(WorkItem as UIWorkItem, _selectedNoticeUsers.ToList());
                SelectedNoticeUsersAsString = string.Join(", ", users);
            }
        }

        public void BrowseReferenceNumber() => ShowDataItemsBrowsing(nameof(ReferenceNumbers));

        public void BrowseDocumentsForReferenceNumberInfo() => ShowDataItemsBrowsing(nameof(SelectedReferenceNumber));

        public void BrowsePerson() => ShowDataItemsBrowsing(nameof(Persons));

        public void BrowseDocumentsForPersonInfo() => ShowDataItemsBrowsing(nameof(SelectedPerson));

        public void BrowseCourseOfLecture() => ShowDataItemsBrowsing(nameof(CoursesOfLectures));

        public void BrowseDocumentsForCourseOfLectureInfo() => ShowDataItemsBrowsing(nameof(SelectedCourseOfLecture));

        public void BrowseOccassion() => ShowDataItemsBrowsing(nameof(Occasions));

        public void BrowseDocumentsForOccasionInfo() => ShowDataItemsBrowsing(nameof(SelectedOccasion));

        public void BrowseTopicRule() => ShowDataItemsBrowsing(nameof(TopicRules));

        public void BrowseAblageRahmenInfo() => ShowDataItemsBrowsing(nameof(SelectedBereich));

        /// <summary>
        /// Shows the tray's data-items browsing view (registered in the type catalog under its name) in the
        /// reference-number browsing workspace; where the view is not registered, the browsing is traced and skipped.
        /// </summary>
        private void ShowDataItemsBrowsing(string subject)
        {
            using (TraceMethod(subject))
            {
                var type = TypeCatalog.GetRegisteredType(TypeCatalogKeys.DataItemsBrowsingView);
                var workspace = (WorkItem as UIWorkItem)?.Workspaces.Get(WorkspaceKeys.ReferenceNumberBrowsingWorkspace);
                if (type == null || workspace == null)
                {
                    Tracer.Warning(Namespace.TraceCategory, $"Browsing {subject}: no data-items browsing view or workspace.");
                    return;
                }

                workspace.Show(WorkItem.Services.Get<ISmartPartManager>(true).AddNewSmartPart(Guid.NewGuid().ToString(), type, WorkItem));
            }
        }

        #endregion

        private IBetreffKniggeManager BetreffKniggeManager
            => _betreffKniggeManager ?? (_betreffKniggeManager = WorkItem.Services.Get<IBetreffKniggeManager>(true));

        private void SetField<T>(ref T field, T value, params string[] propertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            foreach (var propertyName in propertyNames)
            {
                FirePropertyChanged(propertyName);
            }
        }
    }
}
