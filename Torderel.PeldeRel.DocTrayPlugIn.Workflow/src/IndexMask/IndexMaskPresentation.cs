/*
 * Drives the index mask a user fills in to file a document tray entry, holding the data type,
 * client, law file, assignment, topic rule, employees and mail option as notifying properties.
 * CreateNewIndexData resets the fields with notifications suspended, then restores stored index
 * data and analyzer suggestions, runs the rules engine and finally takes baseline and previous
 * snapshots through StoreIndexData. StoreIndexData and RestoreIndexData turn the fields into
 * key/value items and back, and pass extra keys to the active extenders. Many setters trigger
 * others (topic update, assignment and worker refresh, client validation), so the order of
 * assignments matters. Client checks and Vgs results are reported through quality-window events
 * and WorkItem.State keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Employee;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Interface;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.PEA;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.PeldeRel.DocTrayPlugIn.Public;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business;
using PeldeRel.Dokumentekorb.Data;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Viewer;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Dataelements;
using Torderel.Framework.EventModel;
using Torderel.Framework.Extenders;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Validation;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using System.Globalization;
using PeldeRel.Dokumentekorb.Data.Helpers;
using Torderel.Framework.Interop.Dynamic;
using Torderel.Framework.WorkItemModel.ManagedExecution;
using Torderel.Framework.MicroParts.Extern.Lib.System;
using System.IO;
using PeldeRel.Dokumentekorb.Public.Viewer.Helpers;
using Xml = System.Xml;
using Torderel.Framework.Utility;
using Torderel.Framework.Exceptions;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Types;
using Torderel.Sdd.UI.ClientInterfaces;
using System.Collections.ObjectModel;
using AnalyserData = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData;
using AnalyserDataItem = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItem;
using IBenchmarkTraceService = Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask
{
    /// <summary>
    /// Presentation behind the index mask, keeping one set of field values for the current document
    /// and resetting it in CreateNewIndexData. It relies on PresentationBase members such as
    /// FirePropertyChanged, SuspendWhileRefreshingIndexData, StoredIndexData and
    /// SerializeIndexData. The extenders chosen in the constructor add their own fields, store and
    /// restore their own keys, and decide whether inbound or outbound mail options can be set.
    /// </summary>
    public sealed class IndexMaskPresentation : PresentationBase, IIndexMaskPresentation, IBetreffKniggeInformation
    {
        #region CustomIdTemp

        /// <summary>
        /// Holds item keys used in three places: StoreIndexData, RestoreIndexData and the copy
        /// handler. Sharing the constant keeps the three in step.
        /// </summary>
        public static class CustomIdTemp
        {
            /// <summary>
            /// Key for the document's SourceType. BeforeCopyIndexDataForDiva sets this entry to
            /// null, so copied index data does not carry the source over.
            /// </summary>
            public const string SourceType = "IndexMask.SourceType";
        }

        #endregion

        private IPhantasyDataAccess _phantasyDataAccess;
        private IAssignmentDataAccess _assignmentDataAccess;
        private IInstalledEnvironmentManager _installedEnvironmentManager;
        private IDataelementManager _dataelementManager;
        private IBetreffKniggeManager _betreffKniggeManager;
        private IEmployeeManager _employeeManager;
        private IRulesEngine _rulesEngine;
        private ITokenReplacer _tokenReplacer;
        private ISddEditManager _sddEditManager;
        private ITaskManager _taskManager;
        /// <summary>
        /// Current mail option. Only the MailAction setter changes it, and it accepts Inbound or
        /// Outbound only while the matching communication extender is active.
        /// </summary>
        private MailType _mailAction;
        /// <summary>
        /// Created on first read of Clients. Restore code calls LoadSingleValue on this field
        /// directly after setting SelectedClientNumber; the setter reads Clients first, so the
        /// collection already exists at that point.
        /// </summary>
        private LazyLoadCollection<IBrowseClient> _clients;
        /// <summary>
        /// Created on first read of Lawfiles. Restore code loads its full list before assigning a
        /// law file when the environment is PhantasyPro.
        /// </summary>
        private LazyLoadCollection<IBrowseLawfile> _lawfiles;
        private IList<IBelegStatus> _belegStatus;
        private BindingList<IComfortAssignment> _assignments;
        private IList<IBetreffKnigge> _topicRules;
        private BindingList<IZugriffsliste> _accessControlLists;
        /// <summary>
        /// Becomes true once the access control lists have been read, so RefreshAccessControlLists
        /// reads them at most once in the lifetime of this presentation.
        /// </summary>
        private bool _accessControlListsRead;
        private bool _accessControlVisibleConfiguredByUser;
        /// <summary>
        /// Cache for IsTaskCreationAllowed. Null means it has not been evaluated yet.
        /// </summary>
        private bool? _isTaskCreationAllowed;
        private BindingList<IWorker> _workerList;
        private string _selectedBelegStatus;
        private string _selectedAssignment;
        /// <summary>
        /// DoTopicRuleValidation writes this field directly, bypassing the setter, so no
        /// notifications or refreshes run during validation.
        /// </summary>
        private string _selectedTopicRule;
        private bool _referenceFile;
        private bool _createTaskLinks;
        /// <summary>
        /// Holds the normalized text produced by AutoCompleteYearsOfAssessment, not the raw text
        /// that was assigned.
        /// </summary>
        private string _selectedYearOfAssessmentList;
        private string _indexDataFormConfigurationKey;
        private string _selectedIndexDataType;
        private string _selectedAccessControlList;
        private string _selectedWorker;
        private BindingList<IBrowseEmployee> _employees;
        private IComfortAssignmentFilter _comfortAssignmentFilter;
        private IAutomationSubjectAssignmentManager _automationSubjectAssignmentManager;
        /// <summary>
        /// Set from stored or external metadata. SetDivaDocumentAsInboundDate clears it once the
        /// date has been handed to the inbound extender.
        /// </summary>
        private DateTime? _divaTransferDate;
        /// <summary>
        /// Set from stored or external metadata. SetDivaTaxType clears it after applying its
        /// defaults, so that processing happens only once per document.
        /// </summary>
        private string _divaTaxType;
        private DateTime? _documentDate;
        /// <summary>
        /// Readonly, so the reference returned by SelectedNoticeEmployees never changes. The list
        /// is always cleared and refilled in place.
        /// </summary>
        private readonly List<uint> _selectedNoticeEmployees = new List<uint>();

        /// <summary>
        /// Resolved from the work item's services on first read and cached. A null result is not
        /// kept, so a later read asks the services again.
        /// </summary>
        private IComfortAssignmentFilter ComfortAssignmentFilter
        {
            // ReSharper disable once InconsistentNaming
            get
            {
                using (TraceMethod())
                {
                    if (_comfortAssignmentFilter == null)
                    {
                        _comfortAssignmentFilter = WorkItem.Services.Get<IComfortAssignmentFilter>();
                    }

                    TraceReturnValue(_comfortAssignmentFilter);
                    return _comfortAssignmentFilter;
                }
            }
        }

        /// <summary>
        /// Resolved lazily in the same way. SetDivaEstRuleFromAutomationSettings checks it for null
        /// before use.
        /// </summary>
        private IAutomationSubjectAssignmentManager AutomationSubjectAssignmentManager
        {
            get
            {
                using (TraceMethod())
                {
                    if (_automationSubjectAssignmentManager == null)
                    {
                        _automationSubjectAssignmentManager = WorkItem.Services.Get<IAutomationSubjectAssignmentManager>();
                    }

                    TraceReturnValue(_automationSubjectAssignmentManager);
                    return _automationSubjectAssignmentManager;
                }
            }
        }

        /// <summary>
        /// Resolved lazily and cached. SortResponsibleEmployees uses it to reorder the Employees
        /// list.
        /// </summary>
        private IEmployeeManager EmployeeManager
        {
            get
            {
                using (TraceMethod())
                {
                    if (_employeeManager == null)
                    {
                        _employeeManager = WorkItem.Services.Get<IEmployeeManager>();
                    }

                    TraceReturnValue(_employeeManager);
                    return _employeeManager;
                }
            }
        }

        /// <summary>
        /// Tracks the Vgs calls for the current document. Each accepted change re-runs
        /// DoClientValidation, which removes client data hints once a call has succeeded.
        /// </summary>
        private VgsStates VgsCalled
        {
            get => _vgsCalled;
            set
            {
                // Assigning the current value returns early, so DoClientValidation runs only on a
                // real change.
                if (_vgsCalled == value)
                {
                    return;
                }

                // ReSharper disable once MergeConditionalExpression
                if (value == VgsStates.Failed && (_vgsCalled == VgsStates.Called || _vgsCalled == VgsStates.CalledImmediatelly))
                {
                    // A later failure never replaces a success. While the state is Called or
                    // CalledImmediatelly, an assignment of Failed is ignored.
                    return;
                }

                _vgsCalled = value;

                DoClientValidation();
            }
        }

        /// <summary>
        /// Reads the Visible flag of the panelWorker entry in the mask configuration for the
        /// current form key. The value is cached only once such an entry is found; a null result is
        /// read again on the next access. RefreshWorkers treats null the same as hidden.
        /// </summary>
        private bool? WorkersVisible
        {
            get
            {
                if (_workersVisible != null) return _workersVisible;
                var configuration = MaskConfigurationManager.GetConfiguration("DocumentBasketArchiveData", IndexDataFormConfigurationKey);
                if (configuration?.ControlConfiguration == null) return _workersVisible;
                var itemOfInterest = configuration.ControlConfiguration.Values.FirstOrDefault(m => m.AssociatedControl == "panelWorker");
                if (itemOfInterest != null)
                {
                    _workersVisible = itemOfInterest.Visible;
                }

                return _workersVisible;
            }
        }

        /// <summary>
        /// Obtained as a required service on first read, and InitRuleSetOffice runs exactly once,
        /// before any caller uses the engine.
        /// </summary>
        private IRulesEngine RulesEngine
        {
            get
            {
                if(_rulesEngine == null)
                {
                    _rulesEngine = WorkItem.Services.Get<IRulesEngine>(true);
                    _rulesEngine.InitRuleSetOffice();
                }

                return _rulesEngine;
            }
        }

        /// <summary>
        /// Resolved lazily. RestoreAnalyzerData uses it to replace tokens in suggested area,
        /// folder, register and status values.
        /// </summary>
        private ITokenReplacer TokenReplacer
        {
            get
            {
                return _tokenReplacer ?? (_tokenReplacer = WorkItem.Services.Get<ITokenReplacer>());
            }
        }

        /// <summary>
        /// Raw analyzer data most recently passed to RestoreAnalyzerData, kept exactly as the
        /// caller supplied it next to the deserialized copy.
        /// </summary>
        public string CurrentSerializedAnalyserData { get; private set; }

        /// <summary>
        /// Extenders are matched by runtime type name, and CanExtend must also accept this
        /// presentation. The MailAction setter uses this property to allow or reject Outbound.
        /// </summary>
        public bool IsOutboundCommunicationExtenderActive =>
            Extenders.Any(e => e.GetType().Name == "OutboundCommunicationPresentationExtender" && e.CanExtend(this));

        public bool IsInboundCommunicationExtenderActive =>
            Extenders.Any(e => e.GetType().Name == "InboundCommunicationPresentationExtender" && e.CanExtend(this));

        /// <summary>
        /// Takes the first extender whose type name matches, and returns it only if that extender
        /// accepts this presentation; otherwise returns null. The Diva methods skip their inbound
        /// defaults when the result is null.
        /// </summary>
        public IIndexMaskPresentationExtender GetActiveInboundCommunicationExtender()
        {
            if (Extenders.FirstOrDefault(e => e.GetType().Name == "InboundCommunicationPresentationExtender") is IIndexMaskPresentationExtender inboundCommunicationExtender && inboundCommunicationExtender.CanExtend(this))
            {
                return inboundCommunicationExtender;
            }

            return null;
        }

        /// <summary>
        /// Evaluated only once. The result is false when the task component is not installed;
        /// otherwise it is the task manager's NewTaskAllowed at the first read. Later reads return
        /// the cached value even if that setting changes.
        /// </summary>
        public bool IsTaskCreationAllowed
        {
            get
            {
                if (_isTaskCreationAllowed.HasValue)
                {
                    return _isTaskCreationAllowed.Value;
                }

                using (TraceMethod())
                {
                    if (DocTrayPlugInComponentManager.TasksInstalled)
                    {
                        _isTaskCreationAllowed = TaskManager.NewTaskAllowed;
                    }
                    else
                    {
                        _isTaskCreationAllowed = false;
                    }

                    TraceReturnValue(_isTaskCreationAllowed);

                    return _isTaskCreationAllowed.Value;
                }
            }
        }

        /// <summary>
        /// Obtained as a required service on first use and cached.
        /// </summary>
        private ITaskManager TaskManager => _taskManager ?? (_taskManager = WorkItem.Services.Get<ITaskManager>(true));

        public IBetreffKniggeManager BetreffKniggeManager
        {
            get
            {
                using (TraceMethod())
                {
                    _betreffKniggeManager = _betreffKniggeManager ?? (_betreffKniggeManager = WorkItem.Services.Get<IBetreffKniggeManager>(true));
                    TraceReturnValue(_betreffKniggeManager);
                    return _betreffKniggeManager;
                }

            }
        }

        public IPhantasyDataAccess PhantasyDataAccess
        {
            get
            {
                using (TraceMethod())
                {
                    if (_phantasyDataAccess == null)
                    {
                        _phantasyDataAccess = WorkItem.Services.Get<IPhantasyDataAccess>();
                    }

                    TraceReturnValue(_phantasyDataAccess);
                    return _phantasyDataAccess;
                }
            }
        }

        public IAssignmentDataAccess AssignmentDataAccess
        {
            get
            {
                using (TraceMethod())
                {
                    if (_assignmentDataAccess == null)
                    {
                        _assignmentDataAccess = WorkItem.Services.Get<IAssignmentDataAccess>();
                    }

                    TraceReturnValue(_assignmentDataAccess);
                    return _assignmentDataAccess;
                }
            }
        }

        /// <summary>
        /// True only for the EOComfort and EOComfortPro environments. When false,
        /// RefreshAssignments does nothing and ConfirmConfigurationValue hides panelAssignment.
        /// </summary>
        public bool AssignmentsVisible
        {
            get
            {
                using (TraceMethod())
                {
                    var result = InstalledEnvironmentManager.GetInstalledEnvironment().IsEOComfort || InstalledEnvironmentManager.GetInstalledEnvironment().IsEOComfortPro;

                    TraceReturnValue(result);

                    return result;
                }
            }
        }

        /// <summary>
        /// Holds the user's Visible preference for panelAssignment, set in
        /// ConfirmConfigurationValue. While false, RefreshAssignments returns without reading
        /// anything.
        /// </summary>
        public bool AssignmentsVisibleConfiguredByUser { get; set; }

        /// <summary>
        /// Holds the Visible preference for panelAccessControlList. Turning it on reads the access
        /// control lists. While it is off, stored and suggested lists are not applied, and a data
        /// type change clears the selection.
        /// </summary>
        public bool AccessControlVisibleConfiguredByUser
        {
            get
            {
                return _accessControlVisibleConfiguredByUser;
            }
            set
            {
                if (_accessControlVisibleConfiguredByUser != value)
                {
                    _accessControlVisibleConfiguredByUser = value;
                    RefreshAccessControlLists();
                }
            }
        }

        public IInstalledEnvironmentManager InstalledEnvironmentManager
        {
            get
            {
                return _installedEnvironmentManager ?? (_installedEnvironmentManager = WorkItem.Services.Get<IInstalledEnvironmentManager>(true));
            }
        }


        public IDataelementManager DataelementManager
        {
            get
            {
                return _dataelementManager ?? (_dataelementManager = WorkItem.Services.Get<IDataelementManager>(true));
            }
        }

        // Extenders wird in der Sortierung benoetigt
        private readonly string[] _extenderWhiteList = { "OutboundCommunicationPresentationExtender", "InboundCommunicationPresentationExtender", "PeriodCalculationPresentationExtender", "CustomFieldsExtender" };

        /// <summary>
        /// Creates a fresh set of index data before any extender exists, then builds the extenders.
        /// First come the whitelisted IIndexMaskPresentationExtender types, ordered by their
        /// IndexMaskExtenderAttribute priority, then every registered
        /// ICustomIndexDataValidatorExtender type.
        /// </summary>
        public IndexMaskPresentation([ServiceDependency] WorkItem workItem) : base(workItem)
        {
            using (TraceMethod(workItem))
            {
                // Init New Index data
                CreateNewIndexData(false);

                // Every whitelisted type must carry IndexMaskExtenderAttribute, because the
                // ordering takes First() of it and that throws when the attribute is missing.
                var typeCatalog = workItem.Services.Get<ITypeCatalog>();

                // IndexMaskExtender white list
                var indexMaskExtenderTypes = (from t in typeCatalog.GetRegisteredTypes()
                                              where _extenderWhiteList.Contains(t.Name) && t.GetInterfaces().Contains(typeof(IIndexMaskPresentationExtender))
                                              orderby t.GetCustomAttributes(typeof(IndexMaskExtenderAttribute), false).Cast<IndexMaskExtenderAttribute>().First().Priority
                                              select t).ToList();

                // Validator extenders are neither limited by the white list nor ordered.
                var indexMaskCustomIndexValidatorExtenderTypes = (from t in typeCatalog.GetRegisteredTypes()
                                                                  where t.GetInterfaces().Contains(typeof(ICustomIndexDataValidatorExtender))
                                                                  select t).ToList();

                // Both kinds of extender are added only when at least one whitelisted type is
                // registered.
                if (indexMaskExtenderTypes.Count > 0)
                {
                    // Only add extenders, if presentation is loaded into an antecedent main presentation
                    var handle = workItem.Items.RegisterDependency(typeof(IIndexMaskPresentation), "Torderel.PeldeRel.DocTrayPlugIn.LocatorKey.IndexMaskPresentation", this);

                    // This presentation is registered as the IIndexMaskPresentation dependency
                    // while the extenders are built, so extenders created through the work item
                    // can resolve it. The finally block removes the registration even if creating
                    // an extender throws.
                    try
                    {
                        // foreach indexMaskExtenderType create IIndexMaskExtender and add it to Extenders
                        AddExtenders(indexMaskExtenderTypes);
                        AddExtenders(indexMaskCustomIndexValidatorExtenderTypes);
                    }
                    finally
                    {
                        workItem.Items.UnregisterDependency(handle);
                    }
                }
            }
        }

        /// <summary>
        /// Creates each type through the work item and keeps the instances that implement IExtender
        /// and whose CanExtend accepts this presentation. They are added in list order, so the
        /// constructor's priority order becomes the order of Extenders. A null or empty list does
        /// nothing.
        /// </summary>
        private void AddExtenders(IList<Type> extendersToAdd)
        {
            if (extendersToAdd != null && extendersToAdd.Count > 0)
            {
                foreach (var indexMaskExtender in extendersToAdd
                    .Select(indexMaskExtender => WorkItem.Items.AddNew(indexMaskExtender)).OfType<IExtender>()
                    .Where(indexMaskExtender => indexMaskExtender.CanExtend(this)))
                {
                    AddExtender(indexMaskExtender);
                }
            }
        }

        /// <summary>
        /// Moves the selected client's responsible employees to the top of Employees and notifies
        /// the bound list. Nothing happens when the selected number matches no client.
        /// </summary>
        private void SortResponsibleEmployees()
        {
            var client = Clients.FirstOrDefault(x => x.Number == SelectedClientNumber);
            if (client != null)
            {
                var guid = client.ID;
                EmployeeManager.SortResponsibleEmployeesToTop(guid, Employees);

                FirePropertyChanged("Employees");
            }
        }

        /// <summary>
        /// Created on first read, which also starts a full load through LoadFullListAsync. Each
        /// entry's SortOrder is later set by FilterClients.
        /// </summary>
        public IList<IBrowseClient> Clients
        {
            get
            {
                using (TraceMethod())
                {
                    if (_clients == null)
                    {
                        _clients = new SddLazyLoadCollection<IBrowseClient>(SddDataAccess);
                        _clients.LoadFullListAsync();
                    }

                    TraceReturnValue(_clients);

                    return _clients;
                }
            }
        }

        public bool ReferenceFile
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_referenceFile);
                    return _referenceFile;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_referenceFile == value)
                    {
                        return;
                    }

                    _referenceFile = value;
                    FirePropertyChanged("ReferenceFile");
                }
            }
        }

        public bool CreateTaskLinks
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_referenceFile);
                    return _createTaskLinks;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_createTaskLinks == value)
                    {
                        return;
                    }

                    _createTaskLinks = value;
                    FirePropertyChanged("CreateTaskLinks");
                }
            }
        }

        /// <summary>
        /// Read once from the employee data access and cached. SortResponsibleEmployees reorders
        /// this same list in place.
        /// </summary>
        public BindingList<IBrowseEmployee> Employees
        {
            get
            {
                using (TraceMethod())
                {
                    var result = _employees ?? (_employees = EmployeeDataAccess.ReadAllEmployees());
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        private uint? _selectedEmployee;

        /// <summary>
        /// A real change notifies the view and refreshes the topic through UpdateTopic.
        /// </summary>
        public uint? SelectedEmployee
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedEmployee);
                    return _selectedEmployee;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedEmployee != value)
                    {
                        _selectedEmployee = value;
                        FirePropertyChanged("SelectedEmployee");
                        UpdateTopic();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list. Code that changes it directly gets no
        /// SelectedNoticeEmployeesAsString notification, unlike code that uses
        /// RefreshSelectedNoticeEmployees.
        /// </summary>
        public List<uint> SelectedNoticeEmployees
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedNoticeEmployees);
                    return _selectedNoticeEmployees;
                }
            }
        }

        /// <summary>
        /// Replaces the contents in place with the given ids, keeping their order and any
        /// duplicates, and then notifies the string form.
        /// </summary>
        public void RefreshSelectedNoticeEmployees(IList<uint> selectedEmployees)
        {
            using (TraceMethod(selectedEmployees))
            {
                SelectedNoticeEmployees.Clear();
                SelectedNoticeEmployees.AddRange(selectedEmployees);
                FirePropertyChanged("SelectedNoticeEmployeesAsString");
            }
        }

        /// <summary>
        /// Joins the ids in ascending order with ", ". For example, 12 and 5 give "5, 12", and an
        /// empty list gives an empty string.
        /// </summary>
        public string SelectedNoticeEmployeesAsString
        {
            get
            {
                using (TraceMethod())
                {
                    var result = new StringBuilder();

                    foreach (var selectedNoticeEmployee in SelectedNoticeEmployees.OrderBy(e => e))
                    {
                        if (result.Length > 0)
                        {
                            result.Append(", ");
                        }

                        result.Append(selectedNoticeEmployee);
                    }

                    var returnValue = result.ToString();
                    TraceReturnValue(returnValue);

                    return returnValue;
                }
            }
            // Rebuilds the list from comma separated text. A numeric part is kept only if
            // FindEmployee finds that employee. Any other part is searched by name and kept only
            // if exactly one employee matches. Repeated ids are dropped, so "5, 5" gives only 5.
            // Null or empty text leaves the list empty.
            set
            {
                using (TraceMethod(value))
                {
                    SelectedNoticeEmployees.Clear();

                    if (!string.IsNullOrEmpty(value))
                    {
                        // Empty parts between commas are removed. The remaining parts may still
                        // carry spaces, which uint.TryParse accepts around a number.
                        var noticeEmployees = value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (noticeEmployees.Length != 0)
                        {
                            foreach (var noticeEmployee in noticeEmployees)
                            {
                                uint id;
                                if (uint.TryParse(noticeEmployee, out id))
                                {
                                    if (EmployeeDataAccess.FindEmployee(id) != null && !SelectedNoticeEmployees.Contains(id))
                                    {
                                        SelectedNoticeEmployees.Add(id);
                                    }
                                }
                                else // Es koennte einen Suchnamen in ein ODOC gespeichert worden sein
                                {
                                    // A part that is not a number is trimmed and searched by name.
                                    // No match, or more than one match, leaves it out.
                                    var employees = EmployeeDataAccess.FindEmployee(noticeEmployee.Trim());
                                    if (employees.Count == 1)
                                    {
                                        // GetValueOrDefault turns a found employee without a
                                        // number into 0.
                                        if (!SelectedNoticeEmployees.Contains(employees.First().Number.GetValueOrDefault()))
                                        {
                                            // ReSharper disable once PossibleInvalidOperationException
                                            SelectedNoticeEmployees.Add(employees.First().Number.GetValueOrDefault());
                                        }
                                    }
                                }
                            }
                        }
                    }

                    FirePropertyChanged("SelectedNoticeEmployeesAsString");
                }
            }
        }

        /// <summary>
        /// The note option is hidden only for RECORD.
        /// </summary>
        public bool ShowNoteVisible
        {
            get
            {
                using (TraceMethod())
                {
                    var result = SelectedIndexDataType != "RECORD";
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Setting a different key notifies the view and rebuilds BaselineIndexData for the new
        /// form. DetermineConfigurationAndVisibility sets the key whenever the data type changes.
        /// </summary>
        public override string IndexDataFormConfigurationKey
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_indexDataFormConfigurationKey);

                    return _indexDataFormConfigurationKey;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_indexDataFormConfigurationKey != value)
                    {
                        _indexDataFormConfigurationKey = value;
                        FirePropertyChanged("IndexDataVisible");
                        FirePropertyChanged("IndexDataFormConfigurationKey");
                        BaselineIndexData = GetBaselineIndexData();
                    }
                }
            }
        }

        /// <summary>
        /// Always true. It exists as a bindable property for the view.
        /// </summary>
        public bool IndexDataVisible
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(true);
                    return true;
                }
            }
        }

        /// <summary>
        /// Switching the data type triggers a chain of changes. Topic fields are reset, the other
        /// target kind is cleared, the form key and extender configuration are switched, and
        /// assignments are re-read.
        /// </summary>
        public string SelectedIndexDataType
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedIndexDataType);

                    return _selectedIndexDataType;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedIndexDataType != value)
                    {
                        // The topic rule manager updates its fields first, before the client or
                        // law file is cleared.
                        _selectedIndexDataType = value;
                        FirePropertyChanged("SelectedIndexDataType");
                        BetreffKniggeManager.SetFields(this);

                        // LAWFILE clears the client; every other type clears the law file, so only
                        // one target stays selected.
                        if (value == "LAWFILE")
                        {
                            SelectedClientNumber = null;
                        }
                        else
                        {
                            SelectedLawfile = null;
                        }

                        // RECORD cannot carry a mail option, so the mail action is reset to None.
                        if (_selectedIndexDataType == "RECORD")
                        {
                            MailAction = MailType.None;
                        }

                        // Switches the form configuration key, which also rebuilds the baseline.
                        DetermineConfigurationAndVisibility();

                        // Unless the user has made access control visible, a data type change
                        // drops the selected list.
                        if (!AccessControlVisibleConfiguredByUser)
                        {
                            SelectedAccessControlList = null;
                        }

                        // The assignment source depends on the target kind, so assignments are
                        // re-read using the hashed merge.
                        RefreshAssignments();
                        FirePropertyChanged(nameof(ShowNoteVisible));
                        FirePropertyChanged("ShowClientDataDifference");
                        // Runs after all other steps, so the document type check sees the new data
                        // type.
                        DoTopicRuleValidation();
                    }
                }
            }
        }

        /// <summary>
        /// Maps TAXCLIENT, LAWFILE and RECORD to their form configuration keys. Any other type
        /// leaves the key unchanged.
        /// </summary>
        private void DetermineConfigurationAndVisibility()
        {
            using (TraceMethod())
            {
                switch (SelectedIndexDataType)
                {
                    case "TAXCLIENT":
                        {
                            // "1A265069-780F-4188-AF17-4CE94E55F24D"
                            IndexDataFormConfigurationKey = "1A265069-780F-4188-AF17-4CE94E55F24D";
                            break;
                        }

                    case "LAWFILE":
                        {
                            // "AA8FB99E-A10C-4E3E-919C-84707893D2BA"
                            IndexDataFormConfigurationKey = "AA8FB99E-A10C-4E3E-919C-84707893D2BA";
                            break;
                        }

                    case "RECORD":
                        {
                            // "47E48599-644A-4518-AE8A-1D7A999B9FC5"
                            IndexDataFormConfigurationKey = "47E48599-644A-4518-AE8A-1D7A999B9FC5";
                            break;
                        }
                }

                // Each index mask extender then updates its own configuration. This also runs
                // whenever MailAction accepts a new value.
                foreach (var indexMaskExtender in Extenders.Where(e => e is IIndexMaskPresentationExtender))
                {
                    (indexMaskExtender as IIndexMaskPresentationExtender).DetermineConfigurationAndVisibility();
                }
            }
        }

        /// <summary>
        /// Serializes the mask into key/value items, appended after the base call. RestoreIndexData
        /// applies items in stored order, so DataType comes before Client and Lawfile; otherwise
        /// the data type setter would clear them. A missing client or responsible employee is
        /// written as "0", which restore skips.
        /// </summary>
        public override string StoreIndexData()
        {
            using (TraceMethod())
            {
                using (new TraceScope(WorkflowModule.StoreIndexData, "Indexdaten serialisieren"))
                {
                    base.StoreIndexData();

                    // The Vgs state is kept only when a client is selected.
                    if (SelectedClientNumber != null)
                    {
                        StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.VgsCalled", VgsCalled.ToString()));
                    }

                    // Stored as the numeric flag value. Enum.TryParse reads it back in
                    // RestoreIndexData.
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.AnalyserAssignmentState", ((int)_analyserDataAssignmentState).ToString()));

                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DataType", SelectedIndexDataType));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.FormConfiguration", IndexDataFormConfigurationKey));
                    // With no client this writes "0", and restore ignores that value.
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Client", SelectedClientNumber.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Responsible", SelectedEmployee.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.NoticeEmployees", SelectedNoticeEmployeesAsString));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Lawfile", SelectedLawfile));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Assignment", SelectedAssignment));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.RecordState", SelectedBelegStatus));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.AccessControlList", SelectedAccessControlList));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ReferenceFile", ReferenceFile.ToString(CultureInfo.InvariantCulture)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.CreateTaskLinks", CreateTaskLinks.ToString(CultureInfo.InvariantCulture)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Worker", SelectedWorker));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.MailAction", MailAction.ToString()));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.YearOfAssessmentList", SelectedYearOfAssessmentList));

                    // Extender items come between the mask's own items and the topic items.
                    // RestoreIndexData later passes all items to the extenders as one dictionary.
                    foreach (var extenderItem in GetActiveExtenders<IIndexMaskPresentationExtender>()
                        .SelectMany(presentationExtender => presentationExtender.StoreIndexData()))
                    {
                        StoredIndexData.IndexDataItems.Add(new IndexDataItem(extenderItem.Key, extenderItem.Value));
                    }

                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.TopicRules", SelectedTopicRule));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.TopicExtension", TopicExtension));
                    // Dates are written with DateTimeHelper.ToDeString and read back with
                    // DateTimeHelper.TryParse.
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentDate", DateTimeHelper.ToDeString(DocumentDate)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DivaTransferDate", DateTimeHelper.ToDeString(DivaTransferDate)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DivaTaxType", DivaTaxType));

                    // The source type is written by enum name. Restore parses it
                    // case-insensitively and falls back to Unknown.
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem(CustomIdTemp.SourceType, SourceType.ToString()));

                    var result = SerializeIndexData(StoredIndexData);
                    TraceReturnValue(result);

                    return result;
                }
            }
        }

        /// <summary>
        /// Applies serialized index data to the mask, then the analyzer suggestions. Items are
        /// applied in stored order. Unknown keys and empty, unparsable or non-positive values are
        /// skipped and leave the current value. Analyzer data is restored even when the index data
        /// is empty or cannot be read.
        /// </summary>
        public void RestoreIndexData(string serializedIndexData, string serializedAnalyzerData)
        {
            DateTime parsedDate;

            using (TraceMethod(serializedIndexData))
            {
                using (new TraceScope(WorkflowModule.RestoreIndexData, "Indexdaten deserialisieren"))
                {
                    Tracer.Information(Namespace.TraceCategory, "XML-Indexdaten werden an die Oberfläche gebunden (RestoreIndexData)");

                    var indexData = DeserializeIndexData(serializedIndexData);
                    _analyzerData = null;

                    // Analyzer state is reset first. Setting the Vgs state to NotCalled runs
                    // DoClientValidation, which clears client data hints because no analyzer data
                    // is loaded yet.
                    _analyserDataAssignmentState = AnalyserAssignmentState.None;
                    VgsCalled = VgsStates.NotCalled;
                    if (indexData != null && indexData.IndexDataItems != null)
                    {
                        // Extenders are held in restore mode for the whole loop and released
                        // afterwards.
                        ChangeTargetObjectStatesOfPfbPresentations(false);

                        // Item keys must be unique, because ToDictionary throws on a duplicate
                        // key.
                        var dictionary = indexData.IndexDataItems.ToDictionary(indexDataItem => indexDataItem.Key, indexDataItem => indexDataItem.Value);

                        using (new TraceScope(WorkflowModule.SetIndexData, "Indexdaten an der Oberfläche setzen"))
                        {
                            bool suspend;
                            foreach (var item in indexData.IndexDataItems)
                            {
                                ulong idValue;
                                uint employeeId;
                                decimal numericValue;
                                short yearValue;
                                switch (item.Key)
                                {
                                    case "IndexMask.DataType":
                                        SelectedIndexDataType = item.Value;
                                        break;
                                    case "IndexMask.FormConfiguration":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        IndexDataFormConfigurationKey = item.Value;
                                        break;
                                    case "IndexMask.Lawfile":
                                        // Law file and client are set with extenders released and
                                        // suspension lifted, so their setters run the full refresh
                                        // of assignments, topic, workers and validation. Both
                                        // states are put back right afterwards.
                                        ChangeTargetObjectStatesOfPfbPresentations(true);
                                        suspend = SuspendWhileRefreshingIndexData;
                                        SuspendWhileRefreshingIndexData = false;

                                        // For PhantasyPro, the full law file list is loaded
                                        // synchronously before a non-empty value is assigned.
                                        if (!string.IsNullOrEmpty(item.Value) &&
                                            InstalledEnvironmentManager.GetInstalledEnvironment().IsPhantasyPro &&
                                            !((LazyLoadCollection<IBrowseLawfile>)Lawfiles).IsLoaded)
                                        {
                                            _lawfiles.LoadFullList();
                                        }

                                        SelectedLawfile = item.Value;

                                        ChangeTargetObjectStatesOfPfbPresentations(false);
                                        SuspendWhileRefreshingIndexData = suspend;
                                        break;
                                    case "IndexMask.Client":
                                        // Non-numeric or zero client numbers are skipped,
                                        // including the "0" that StoreIndexData writes when no
                                        // client is selected.
                                        if (!ulong.TryParse(item.Value, out idValue) || idValue <= 0)
                                        {
                                            continue;
                                        }

                                        ChangeTargetObjectStatesOfPfbPresentations(true);
                                        suspend = SuspendWhileRefreshingIndexData;
                                        SuspendWhileRefreshingIndexData = false;

                                        // The setter ignores numbers that are not in Clients.
                                        // LoadSingleValue then runs on the collection created by
                                        // the setter's lookup.
                                        SelectedClientNumber = idValue;
                                        _clients.LoadSingleValue(this);

                                        ChangeTargetObjectStatesOfPfbPresentations(false);
                                        SuspendWhileRefreshingIndexData = suspend;
                                        break;
                                    case "IndexMask.Assignment":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedAssignment = item.Value;
                                        break;
                                    case "IndexMask.YearOfAssessment":
                                        // Only a positive year is used. MonthOfAssessment below
                                        // reuses the same parse variable.
                                        if (!short.TryParse(item.Value, out yearValue) || yearValue <= 0)
                                        {
                                            continue;
                                        }

                                        SelectedYearOfAssessment = yearValue;
                                        break;
                                    case "IndexMask.YearOfAssessmentList":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedYearOfAssessmentList = item.Value;
                                        break;
                                    case "IndexMask.MonthOfAssessment":
                                        if (!short.TryParse(item.Value, out yearValue) || yearValue <= 0)
                                        {
                                            continue;
                                        }

                                        SelectedMonthOfAssessment = yearValue;
                                        break;
                                    case "IndexMask.Area":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedBereich = item.Value;
                                        break;
                                    case "IndexMask.Folder":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedOrdner = item.Value;
                                        break;
                                    case "IndexMask.Register":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedRegister = item.Value;
                                        break;
                                    case "IndexMask.Topic":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        Topic = item.Value;
                                        break;
                                    case "IndexMask.TopicRules":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedTopicRule = item.Value;
                                        break;
                                    case "IndexMask.TopicExtension":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        TopicExtension = item.Value;
                                        break;
                                    case "IndexMask.DocumentState":
                                        SelectedDocumentStatus = item.Value;
                                        break;
                                    case "IndexMask.DocumentDate":
                                        if (DateTimeHelper.TryParse(item.Value, out parsedDate) && parsedDate > DateTime.MinValue)
                                        {
                                            DocumentDate = parsedDate;
                                        }

                                        break;
                                    case "IndexMask.DivaTransferDate":
                                        if (DateTimeHelper.TryParse(item.Value, out parsedDate) && parsedDate > DateTime.MinValue)
                                        {
                                            DivaTransferDate = parsedDate;
                                        }

                                        break;
                                    case "IndexMask.DivaTaxType":
                                        DivaTaxType = item.Value;
                                        break;
                                    case CustomIdTemp.SourceType:
                                        if (Enum.TryParse(item.Value, true, out SourceTyp sourceType))
                                        {
                                            SourceType = sourceType;
                                        }
                                        else
                                        {
                                            SourceType = SourceTyp.Unknown;
                                        }

                                        break;
                                    case "IndexMask.ReminderDate":
                                        if (DateTimeHelper.TryParse(item.Value, out parsedDate) && parsedDate > DateTime.MinValue)
                                        {
                                            ReminderDate = parsedDate;
                                        }

                                        break;
                                    case "IndexMask.RecordState":
                                        SelectedBelegStatus = item.Value;
                                        break;
                                    case "IndexMask.Responsible":
                                        if (!uint.TryParse(item.Value, out employeeId) || employeeId <= 0)
                                        {
                                            continue;
                                        }

                                        SelectedEmployee = employeeId;
                                        break;
                                    case "IndexMask.NoticeEmployees":
                                        // Ids are appended to the current list without clearing it
                                        // and without the employee lookup the string setter does.
                                        // Non-numeric and zero entries are dropped.
                                        var noticeEmployees = item.Value?.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
                                        for (var i = 0; i < noticeEmployees.Length; i++)
                                        {
                                            if (uint.TryParse(noticeEmployees[i], out employeeId) && employeeId > 0)
                                            {
                                                SelectedNoticeEmployees.Add(employeeId);
                                            }
                                        }

                                        break;
                                    case "IndexMask.Note":
                                        // An empty note is set to string.Empty instead of being
                                        // skipped, so it overwrites any earlier note.
                                        if (!string.IsNullOrEmpty(item.Value))
                                        {
                                            Note = item.Value;
                                        }
                                        else
                                        {
                                            Note = string.Empty;
                                        }

                                        break;
                                    case "IndexMask.ReferenceFile":
                                        if (!bool.TryParse(item.Value, out bool bValue))
                                        {
                                            continue;
                                        }

                                        ReferenceFile = bValue;
                                        break;
                                    case "IndexMask.CreateTaskLinks":
                                        if (!bool.TryParse(item.Value, out bValue))
                                        {
                                            continue;
                                        }

                                        CreateTaskLinks = bValue;
                                        break;
                                    case "IndexMask.ShowNote":
                                        if (!bool.TryParse(item.Value, out bValue))
                                        {
                                            continue;
                                        }

                                        ShowNote = bValue;
                                        break;
                                    case "IndexMask.Worker":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }
                                        SelectedWorker = item.Value;
                                        break;
                                    case "IndexMask.AccessControlList":
                                        // Access control lists are restored only while the user
                                        // has made them visible.
                                        if (!AccessControlVisibleConfiguredByUser || string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }

                                        SelectedAccessControlList = item.Value;

                                        break;
                                    case "IndexMask.MailAction":
                                        // An unknown mail action leaves the current one. The
                                        // setter also rejects an action whose extender is not
                                        // active.
                                        if (Enum.TryParse(item.Value, out MailType mailAction))
                                        {
                                            MailAction = mailAction;
                                        }

                                        {
                                            // Extender restore runs only from this case, after the
                                            // mail action is set. Each active extender gets
                                            // PrepareRestoreIndexData and the full item
                                            // dictionary. The loop repeats while some active
                                            // extender has not been handled yet, which covers
                                            // extenders that become active during a pass.
                                            // Extenders already handled are restored again in such
                                            // a pass.
                                            var fullfilledExtenders = new List<IIndexMaskPresentationExtender>();
                                            while (GetActiveExtenders<IIndexMaskPresentationExtender>().Any(p => !fullfilledExtenders.Contains(p)))
                                            {
                                                foreach (var presentationExtender in GetActiveExtenders<IIndexMaskPresentationExtender>())
                                                {
                                                    presentationExtender.PrepareRestoreIndexData();
                                                    presentationExtender.RestoreIndexData(dictionary);
                                                    fullfilledExtenders.Add(presentationExtender);
                                                }
                                            }
                                        }
                                        break;
                                    case "IndexMask.VgsCalled":
                                        // Goes through the VgsCalled setter, so DoClientValidation
                                        // runs again for the restored state.
                                        if (!Enum.TryParse(item.Value, out VgsStates vgsState))
                                        {
                                            continue;
                                        }

                                        VgsCalled = vgsState;
                                        break;
                                    case "IndexMask.AnalyserAssignmentState":
                                        // Written to the field without notification.
                                        // RestoreAnalyzerData reads these flags so that
                                        // suggestions already applied are not applied again.
                                        if (!Enum.TryParse(item.Value, out AnalyserAssignmentState analyserDataAssignmentState))
                                        {
                                            continue;
                                        }

                                        _analyserDataAssignmentState = analyserDataAssignmentState;
                                        break;
                                    case "IndexMask.IsZugferdInvoice":
                                        if (!bool.TryParse(item.Value, out bool isZugferdInvoice))
                                        {
                                            continue;
                                        }

                                        IsZugferdInvoice = isZugferdInvoice;
                                        break;

                                    case "IndexMask.ZugferdResultType":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }
                                        ZugferdResultType = item.Value;
                                        break;

                                    case "IndexMask.ZugferdResult":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }
                                        ZugferdResultText = item.Value;
                                        break;

                                    case "IndexMask.ZugferdInvoiceNumber":
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            continue;
                                        }
                                        
                                        ZugferdInvoiceNumber = item.Value;
                                        break;

                                    case "IndexMask.ZugferdInvoiceAmount":

                                        // Amounts of -1 or less are skipped, so for example -0.5
                                        // and 0 are kept. The text is parsed with the current
                                        // culture.
                                        if(!decimal.TryParse(item.Value, out numericValue) || numericValue <= -1)
                                        {
                                            continue;
                                        }

                                        ZugferdInvoiceAmount = numericValue;
                                        break;

                                    case "IndexMask.ZugferdInvoiceDate":

                                        if (DateTimeHelper.TryParse(item.Value, out parsedDate) && parsedDate > DateTime.MinValue)
                                        {
                                            ZugferdInvoiceDate = parsedDate;
                                        }

                                        break;
                                }
                            }
                        }

                        // Releases the extenders from restore mode.
                        ChangeTargetObjectStatesOfPfbPresentations(true);
                    }

                    // Runs even when the index data was empty, so analyzer suggestions can fill an
                    // empty mask.
                    RestoreAnalyzerData(serializedAnalyzerData);
                }
            }
        }

        /// <summary>
        /// Deserializes the analyzer data and fills only fields that are still empty, so stored or
        /// user values always win. Notifications are allowed during the loop so each setter
        /// refreshes what depends on it. The previous suspension state is restored at the end.
        /// </summary>
        public void RestoreAnalyzerData(string serializedAnalyzerData)
        {
            using (new TraceScope(WorkflowModule.ShowAnalyserData, "Analysedaten an der Oberfläche setzen"))
            {
                CurrentSerializedAnalyserData = serializedAnalyzerData;
                _analyzerData = DeserializeAnalyserData(serializedAnalyzerData);
                // Without analyzer items, only the default client order is restored.
                if (_analyzerData?.Item == null)
                {
                    // keine Mandantendaten vorhanden, sortierte Liste wieder herstellen
                    FilterClients(null);
                    return;
                }

                var foundClientData = false;

                // Suspension is lifted for the loop so setters run their side effects. It is put
                // back after the loop.
                var suspend = SuspendWhileRefreshingIndexData;
                SuspendWhileRefreshingIndexData = false;

                foreach (var item in _analyzerData.Item)
                {
                    // Items without alternatives are ignored. The cases other than Client use only
                    // the first alternative.
                    if (item.Alternative == null || item.Alternative.Count == 0)
                    {
                        continue;
                    }

                    switch (item.Key)
                    {
                        case "IndexMask.Client":
                            // Earlier missing-client and preassigned hints are removed before the
                            // client suggestion is evaluated again.
                            FireRemoveMessagesInQualityWindow("DKO10049");
                            FireRemoveMessagesInQualityWindow("DKO10050");
                            // A client is chosen only when none is selected and the type is not
                            // LAWFILE.
                            if (!SelectedClientNumber.HasValue || SelectedClientNumber <= 0)
                            {
                                if (SelectedIndexDataType != "LAWFILE")
                                {
                                    // Every alternative marked Preassign with a positive number is
                                    // tried in order, and a later one replaces an earlier one. An
                                    // alternative preassigned because of the document type shows
                                    // its hint and stops the search. The setter rejects numbers
                                    // that are not in Clients, so a rejected value keeps the
                                    // earlier choice.
                                    foreach (var alternative in item.Alternative)
                                    {
                                        if (alternative.Preassign && ulong.TryParse(alternative.Value, out var value) && value > 0)
                                        {
                                            SelectedClientNumber = value;
                                            _clients.LoadSingleValue(this);

                                            if (alternative.PreassignBecauseOfDocumentType)
                                            {
                                                FireShowMessageObjectInQualityWindow("DKO10050");
                                                break;
                                            }
                                        }
                                    }

                                    // If no client could be chosen, the missing-client hint is
                                    // shown.
                                    if (!SelectedClientNumber.HasValue || SelectedClientNumber <= 0)
                                    {
                                        FireShowMessageObjectInQualityWindow("DKO10049");
                                    }
                                }
                            }

                            // The alternatives always reorder the client list and trigger client
                            // validation, whether or not a client was chosen here.
                            FilterClients(item);
                            foundClientData = true;
                            DoClientValidation();

                            break;
                        case "IndexMask.Assignment":
                            // Assignment, years, topic, topic extension, dates, note and worker
                            // take the first alternative only while the field is still empty.
                            if (!string.IsNullOrEmpty(SelectedAssignment) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedAssignment = item.Alternative[0].Value;
                            break;
                        case "IndexMask.YearOfAssessment":
                            if (SelectedYearOfAssessment != null && SelectedYearOfAssessment > 0 ||
                                string.IsNullOrEmpty(item.Alternative[0].Value) ||
                                !short.TryParse(item.Alternative[0].Value, out var yearOfTax) || yearOfTax <= 0)
                            {
                                continue;
                            }

                            // Assignment refresh is suspended while the year is set and enabled
                            // again right after.
                            SuspendAssignmentRefresh = true;
                            SelectedYearOfAssessment = yearOfTax;
                            SuspendAssignmentRefresh = false;
                            break;
                        case "IndexMask.YearOfAssessmentList":
                            if (!string.IsNullOrEmpty(SelectedYearOfAssessmentList) ||
                                string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedYearOfAssessmentList = item.Alternative[0].Value;
                            break;
                        case "IndexMask.MonthOfAssessment":
                            if (SelectedMonthOfAssessment != null && SelectedMonthOfAssessment > 0 ||
                                string.IsNullOrEmpty(item.Alternative[0].Value) ||
                                !short.TryParse(item.Alternative[0].Value, out var monthOfTax) ||
                                monthOfTax <= 0)
                            {
                                continue;
                            }

                            SelectedMonthOfAssessment = monthOfTax;
                            break;
                        case "IndexMask.Area":
                            // Area, folder, register, document state, record state and responsible
                            // employee are applied at most once per document. The flag set here is
                            // stored with the index data, so a later restore does not refill a
                            // field the user has cleared.
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.Area) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedBereich = TokenReplacer.ReplaceTokens(item.Alternative[0].Value);
                            _analyserDataAssignmentState |= AnalyserAssignmentState.Area;

                            break;
                        case "IndexMask.Folder":
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.Folder) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            // Folder tokens are replaced with the area as context, and register
                            // tokens with area and folder. The context is therefore correct only
                            // when Area comes before Folder, and Folder before Register, in the
                            // analyzer items.
                            SelectedOrdner = TokenReplacer.ReplaceTokens(item.Alternative[0].Value, SelectedBereich);
                            _analyserDataAssignmentState |= AnalyserAssignmentState.Folder;
                            break;
                        case "IndexMask.Register":
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.Register) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedRegister = TokenReplacer.ReplaceTokens(item.Alternative[0].Value, Tuple.Create(SelectedBereich, SelectedOrdner));
                            _analyserDataAssignmentState |= AnalyserAssignmentState.Register;
                            break;
                        case "IndexMask.Topic":
                            if (!string.IsNullOrEmpty(Topic) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            Topic = item.Alternative[0].Value;
                            break;
                        case "IndexMask.TopicRules":
                            // A topic rule suggestion runs the document type validation and then
                            // switches the rules engine off.
                            DoTopicRuleValidation();
                            RulesEngine.IsEnabled = false;
                            break;
                        case "IndexMask.TopicExtension":
                            if (!string.IsNullOrEmpty(TopicExtension) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            TopicExtension = item.Alternative[0].Value;
                            break;
                        case "IndexMask.DocumentState":
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.DocumentState) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedDocumentStatus = TokenReplacer.ReplaceTokens(item.Alternative[0].Value);

                            _analyserDataAssignmentState |= AnalyserAssignmentState.DocumentState;
                            break;
                        case "IndexMask.DocumentDate":
                            if (DocumentDate != null || !DateTimeHelper.TryParse(item.Alternative[0].Value, out var docDate) || docDate <= DateTime.MinValue)
                            {
                                continue;
                            }

                            DocumentDate = docDate;
                            break;

                        case "IndexMask.ReminderDate":
                            if (ReminderDate != null || !DateTimeHelper.TryParse(item.Alternative[0].Value, out var remDate) || remDate <= DateTime.MinValue)
                            {
                                continue;
                            }

                            ReminderDate = remDate;
                            break;

                        case "IndexMask.RecordState":
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.RecordState) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedBelegStatus = TokenReplacer.ReplaceTokens(item.Alternative[0].Value);

                            _analyserDataAssignmentState |= AnalyserAssignmentState.RecordState;
                            break;
                        case "IndexMask.Responsible":
                            if (_analyserDataAssignmentState.HasFlag(AnalyserAssignmentState.Responsible) || !uint.TryParse(item.Alternative[0].Value, out var employeeId) || employeeId <= 0)
                            {
                                continue;
                            }

                            SelectedEmployee = employeeId;
                            _analyserDataAssignmentState |= AnalyserAssignmentState.Responsible;
                            break;
                        case "IndexMask.Note":
                            if (!string.IsNullOrEmpty(Note) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            Note = item.Alternative[0].Value;
                            break;
                        case "IndexMask.Worker":
                            if (!string.IsNullOrEmpty(SelectedWorker) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }
                            SelectedWorker = item.Alternative[0].Value;
                            break;
                        case "IndexMask.AccessControlList":
                            if (!AccessControlVisibleConfiguredByUser || !string.IsNullOrEmpty(SelectedAccessControlList) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            SelectedAccessControlList = item.Alternative[0].Value;
                            break;
                        case "IndexMask.Lawfile":
                            // A law file is taken only while the document has no stored index data
                            // and no law file is selected. The value is lowercased before it is
                            // assigned.
                            if (!CheckForEmptyIndexData() || !string.IsNullOrEmpty(SelectedLawfile) || string.IsNullOrEmpty(item.Alternative[0].Value))
                            {
                                continue;
                            }

                            if (InstalledEnvironmentManager.GetInstalledEnvironment().IsPhantasyPro &&
                                !((LazyLoadCollection<IBrowseLawfile>)Lawfiles).IsLoaded)
                            {
                                _lawfiles.LoadFullList();
                            }

                            SelectedLawfile = item.Alternative[0].Value.ToLower();
                            break;
                        case "IndexMask.DataType":
                            // The data type is taken only for a document without stored index
                            // data. Its setter clears the client for LAWFILE and the law file
                            // otherwise.
                            if (CheckForEmptyIndexData())
                            {
                                SelectedIndexDataType = item.Alternative[0].Value;
                            }

                            break;
                    }
                }

                // Without a client item, all numbered clients fall back to the default order.
                if (!foundClientData)
                {
                    FilterClients(null);
                }

                // For a document without stored index data, the values filled from suggestions
                // become the PreviousIndexData snapshot.
                if (CheckForEmptyIndexData())
                {
                    PreviousIndexData = StoreIndexData();
                }

                SuspendWhileRefreshingIndexData = suspend;
            }
        }

        /// <summary>
        /// Returns true when there is no document, or when the relevant index data text is null,
        /// empty or whitespace. A container's index data takes precedence over the document's own.
        /// </summary>
        private bool CheckForEmptyIndexData()
        {
            if (Document == null)
            {
                return true;
            }

            // With a container, only the container's index data counts, even if the document
            // itself has some.
            if (Document.Container != null)
            {
               if (string.IsNullOrWhiteSpace(Document.Container.IndexData))
                {
                    return true;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(Document.IndexData))
                {
                    return true;
                }
            }

            return false;
        }

        // Client-Data-Care, NullChecks sind geprüft
        private void FilterClients(AnalyserDataItem item)
        {
            // Sets each client's SortOrder. Entries without a number get 0, suggested clients get
            // their 1-based position in the alternatives, and all others get 100. For alternatives
            // "1002" then "1001", client 1002 gets 1, client 1001 gets 2 and any other client 100.
            // A null item resets every numbered client to 100.
            using (new TraceScope(WorkflowModule.FilterClients, "Mandanten sortieren"))
            {
                foreach (var c in Clients)
                {
                    if (!c.Number.HasValue)
                    {
                        c.SortOrder = 0;
                        continue;
                    }

                    var sortOrder = 100;
                    if (item != null && item.Alternative != null && item.Alternative.Count > 0)
                    {
                        foreach (var an in item.Alternative)
                        {
                            // Numbers are compared as text, so an alternative with leading zeros
                            // matches no client.
                            if (c.Number.ToString() == an.Value)
                            {
                                sortOrder = item.Alternative.IndexOf(an) + 1;
                                break;
                            }
                        }
                    }

                    c.SortOrder = sortOrder;
                }
            }
        }

        // Client-Data-Care
        private void DoClientValidation()
        {
            // Client data hints are cleared once a Vgs call has succeeded, or when there is no
            // analyzer data.
            if (VgsCalled == VgsStates.Called || VgsCalled == VgsStates.CalledImmediatelly || _analyzerData == null || _analyzerData.Item == null)
            {
                RemoveClientDataCareHints();
                return;
            }

            // Validierung vorbereiten
            var clientItem = _analyzerData.Item.FirstOrDefault(d => d.Key == "IndexMask.Client");

            // Validation runs only when the first analyzer alternative equals the selected client.
            // Any other selection clears the hints.
            if (clientItem != null && clientItem.Alternative != null && clientItem.Alternative.Count >= 1 && ulong.TryParse(clientItem.Alternative[0].Value, out var id) && id == SelectedClientNumber)
            {
                // Without a client validator extender, the method returns and leaves existing
                // hints in place.
                var indexMaskExtender = GetActiveExtenders<IClientValidatorExtender>().FirstOrDefault();
                if (indexMaskExtender != null)
                {
                    indexMaskExtender.ObjectToValidate = _analyzerData;
                    // The results are put into WorkItem.State for the quality window, which is
                    // then asked to show them.
                    var results = ValidationManager.Validate(this, new ValidationParameters("panelClient", new Collection<IExtender> { indexMaskExtender }, new ExtenderContext()));
                    WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults"] = results;
                    FireShowValidationResultsInQualityWindow();
                    if (results != null && results.Count > 0)
                    {
                        // Each result overwrites the ShowClientDataDifference flag, so the last
                        // result decides. The cast requires ValidationItem to hold a boxed ulong.
                        foreach (var validationResult in results)
                        {
                            if ((ulong)validationResult.ValidationItem == _selectedClientNumber)
                            {
                                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowClientDataDifference"] = true;
                            }
                            else
                            {
                                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowClientDataDifference"] = false;
                            }
                        }
                    }
                    else
                    {
                        WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowClientDataDifference"] = false;
                    }
                }
                return;
            }


            RemoveClientDataCareHints();
        }

        private void DoTopicRuleValidation()
        {
            // Document type hints are always removed first. Validation runs only when analyzer
            // data exists and no topic rule is selected yet.
            RemoveDocumentTypeHints();

            // A rule already chosen by the user or from stored data is never replaced here.
            if (AnalyzerData == null || !string.IsNullOrEmpty(SelectedTopicRule))
            {
                return;
            }

            var indexMaskExtender = GetActiveExtenders<IDocumentTypeValidatorExtender>().FirstOrDefault();

            if(indexMaskExtender != null)
            {
                indexMaskExtender.ObjectToValidate = AnalyzerData;
                // The field is set to empty directly, bypassing the setter and its refreshes,
                // while the validation runs.
                _selectedTopicRule = string.Empty;
                var results = ValidationManager.Validate(this, new ValidationParameters("panelTopicRulesDocumentType", new Collection<IExtender> { indexMaskExtender }, new ExtenderContext()));
                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults"] = results;
                FireShowValidationResultsInQualityWindow();

                // No results means the document type mapped to a rule. That rule is selected
                // through the setter, so topic fields and assignments refresh.
                if (results == null || results.Count < 1)
                {
                    if(!string.IsNullOrWhiteSpace(indexMaskExtender.AnalysedTopicRule))
                    {
                        SelectedTopicRule = indexMaskExtender.AnalysedTopicRule;
                    }

                    RemoveDocumentTypeHints();
                    return;
                }

                // On a missing mapping, the analysed document type name and the hint flag go into
                // WorkItem.State, and the rule field is left null.
                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowMissingDocTypeMappingDocumentTypeName"] = indexMaskExtender.AnalysedDocumentTypeName;
                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowMissingDocTypeMapping"] = true;
                _selectedTopicRule = null;
            }
        }

        private void ChangeTargetObjectStatesOfPfbPresentations(bool activate)
        {
            // True calls FinishRestoreIndexData and false calls PrepareRestoreIndexData on every
            // index mask extender, whether active or not.
            foreach (var presentationExtender in Extenders.Where(e => e is IIndexMaskPresentationExtender))
            {
                if (activate)
                {
                    (presentationExtender as IIndexMaskPresentationExtender).FinishRestoreIndexData();
                }
                else
                {
                    (presentationExtender as IIndexMaskPresentationExtender).PrepareRestoreIndexData();
                }
            }
        }

        /// <summary>
        /// Builds the defaults the current form starts from: data type, form key, reference file
        /// flag, an area value for TAXCLIENT and LAWFILE, and the status described as "zu buchen"
        /// for RECORD or "offen" for the other two. E-invoice defaults are added last. A status
        /// whose description cannot be found is left out.
        /// </summary>
        private SerializedIndexData GetBaselineIndexData()
        {
            var returnValue = new SerializedIndexData();

            var documentStatus = DocumentStatus.FirstOrDefault(d => d.Description == "offen");
            var belegStatus = BelegStatus.FirstOrDefault(d => d.Description == "zu buchen");

            returnValue.IndexDataItems.Add(new IndexDataItem("IndexMask.DataType", SelectedIndexDataType));
            returnValue.IndexDataItems.Add(new IndexDataItem("IndexMask.FormConfiguration", IndexDataFormConfigurationKey));
            returnValue.IndexDataItems.Add(new IndexDataItem("IndexMask.ReferenceFile", Convert.ToString(ReferenceFile)));

            // The two area values are fixed per data type. RECORD and unknown types get no area
            // item.
            if (SelectedIndexDataType == "TAXCLIENT")
            {
                returnValue.IndexDataItems.Add(new IndexDataItem("IndexMask.Area", Convert.ToString(1)));
            }
            else if (SelectedIndexDataType == "LAWFILE")
            {
                returnValue.IndexDataItems.Add(new IndexDataItem("IndexMask.Area", Convert.ToString(33)));
            }

            if (SelectedIndexDataType == "RECORD")
            {
                if (belegStatus != null)
                {
                    var item = new IndexDataItem("IndexMask.RecordState", Convert.ToString(belegStatus.ID));
                    returnValue.IndexDataItems.Add(item);
                }
            }
            else if (SelectedIndexDataType == "TAXCLIENT" || SelectedIndexDataType == "LAWFILE")
            {
                if (documentStatus != null)
                {
                    var item = new IndexDataItem("IndexMask.DocumentState", Convert.ToString(documentStatus.ID));
                    returnValue.IndexDataItems.Add(item);
                }
            }

            AddBaseLineZUGFeRDInfos(returnValue);

            return returnValue;
        }

        /// <summary>
        /// Resets the mask for the current document with notifications suspended. With withRestore,
        /// it also applies the document's stored index and analyzer data. Then it runs the rules
        /// engine and replays the queued property changes. The finally block always lifts
        /// suspension and takes new baseline and previous snapshots, even when a step throws.
        /// </summary>
        public override void CreateNewIndexData(bool withRestore)
        {
            using (TraceMethod(withRestore))
            {
                using (new TraceScope(WorkflowModule.CreateNewIndexData, "Indexdaten erstellen"))
                {
                    // Eigenschaftsaenderung blockieren
                    SuspendWhileRefreshingIndexData = true;

                    // The base reset runs first. Diva values and analyzer data are then cleared so
                    // nothing carries over from the previous document.
                    base.CreateNewIndexData(withRestore);

                    DivaTaxType = null;
                    DivaTransferDate = null;
                    
                    AnalyzerData = null;

                    using (new TraceScope(WorkflowModule.CreateNewIndexDataOfExtenders, @"Indexdaten der Extender erstellen"))
                    {
                        // Each index mask extender resets its own fields. The extender list is
                        // copied before the loop.
                        foreach (var indexMaskExtender in Extenders.ToList().OfType<IIndexMaskPresentationExtender>())
                        {
                            using (new TraceScope(WorkflowModule.CreateNewIndexDataOfExtenders, $@"Indexdaten von {indexMaskExtender.Key} erstellen"))
                            {
                                using (BenchmarkTraceService.TraceScope($@"Indexdaten von {indexMaskExtender.Key} erstellen"))
                                {
                                    (indexMaskExtender as IIndexMaskPresentationExtender)?.CreateNewIndexData();
                                }
                            }
                        }
                    }

                    try
                    {
                        // Feldvorbelegung ohne Ereignis-Feuerwerk
                        if (SelectedIndexDataType == null)
                        {
                            // The data type keeps its previous value across documents and defaults
                            // to TAXCLIENT only when it was never set.
                            SelectedIndexDataType = "TAXCLIENT";
                        }
                        // Setting the client to null is accepted only if Clients contains an entry
                        // without a number, because the setter ignores values it cannot find.
                        SelectedClientNumber = null;
                        SelectedAssignment = null;
                        SelectedLawfile = null;
                        SelectedEmployee = null;
                        SelectedNoticeEmployees.Clear();
                        // Suspension is lifted just for the topic rule reset, so its setter
                        // applies the field changes, and it is set again right after.
                        SuspendWhileRefreshingIndexData = false;
                        SelectedTopicRule = null;
                        SuspendWhileRefreshingIndexData = true;
                        Topic = null;
                        TopicExtension = string.Empty;
                        SelectedYearOfAssessmentList = string.Empty;
                        DocumentDate = null;
                        SelectedAccessControlList = null;
                        SelectedWorker = null;
                        CreateTaskLinks = false;

                        // The record state defaults to the status described as "zu buchen", or to
                        // an empty string if no such status exists.
                        var defaultBelegStatusItem = BelegStatus.FirstOrDefault(d => d.Description == "zu buchen");

                        SelectedBelegStatus = defaultBelegStatusItem != null ? defaultBelegStatusItem.ID : string.Empty;

                        MailAction = MailType.None;

                        // The rules engine is enabled only for a document with no stored index
                        // data, checking the container's data when there is a container. Without a
                        // document its state is left as it was.
                        if (RulesEngine != null)
                        {
                            if (Document != null)
                            {
                                if (Document.Container == null && String.IsNullOrEmpty(Document.IndexData))
                                {
                                    RulesEngine.IsEnabled = true;
                                }
                                else if (Document.Container != null && String.IsNullOrEmpty(Document.Container.IndexData))
                                {
                                    RulesEngine.IsEnabled = true;
                                }
                                else
                                {
                                    RulesEngine.IsEnabled = false;
                                }
                            }
                        }

                        // With a container, index data comes from the container and analyzer data
                        // from its first document, if it has one.
                        if (withRestore && Document != null)
                        {
                            string indexdata;
                            string analyserdata = String.Empty;
                            if (Document.Container != null)
                            {
                                indexdata = Document.Container.IndexData;
                                if (Document.Container.Documents != null && Document.Container.Documents.Count > 0)
                                {
                                    analyserdata = Document.Container.Documents[0].AnalyzerData;
                                }
                            }
                            else
                            {
                                indexdata = Document.IndexData;
                                analyserdata = Document.AnalyzerData;
                            }

                            RestoreIndexData(indexdata, analyserdata);
                        }

                        // Rules run after the restore, so they see the restored values.
                        if (RulesEngine != null)
                        {
                            RulesEngine.ExecuteRules(this, RuleTrigger.CreateNewIndexDataPFB);
                        }

                        // Called again at the end so form key and extender configuration match the
                        // final data type and mail option.
                        DetermineConfigurationAndVisibility();
                    }
                    finally
                    {
                        // From here on notifications fire directly.
                        SuspendWhileRefreshingIndexData = false;

                        using (new TraceScope(WorkflowModule.CreateNewIndexDataProperties, "Indexdaten erstellen - Properties aktualisieren"))
                        {
                            // Replays the property names queued during the reset, so bound
                            // controls update once at the end, and then clears the queue.
                            foreach (var propertyChange in QueuedPropertyChanges)
                            {
                                FirePropertyChanged(propertyChange);
                            }

                            QueuedPropertyChanges.Clear();
                        }

                        // The rules engine is enabled again for the user's edits, whatever state
                        // the reset left it in.
                        if (RulesEngine != null)
                        {
                            RulesEngine.IsEnabled = true;
                        }

                        // Snapshots are taken last, after e-invoice and Diva data have been
                        // applied, so PreviousIndexData includes those values.
                        BaselineIndexData = GetBaselineIndexData();

                        ProcessZUGFeRDResult();
                        SetDivaData();

                        PreviousIndexData = StoreIndexData();
                    }
                }
            }
        }

        /// <summary>
        /// Applies Diva defaults only for tax types starting with EST: first the topic rule or
        /// inbound defaults, then the inbound date.
        /// </summary>
        private void SetDivaData()
        {
            if (!IsDivaEst())
            {
                return;
            }

            SetDivaTaxType();
            SetDivaDocumentAsInboundDate();
        }

        /// <summary>
        /// Needs both DivaTransferDate and DocumentDate. With an active inbound extender, it
        /// switches to inbound mail, gives the document date to the extender under the
        /// DivaTransferDate key, and clears DivaTransferDate so this happens only once. Without
        /// such an extender, nothing changes.
        /// </summary>
        private void SetDivaDocumentAsInboundDate()
        {
            using (TraceMethod(DivaTransferDate, DocumentDate))
            {
                if (DivaTransferDate == null || DocumentDate == null)
                {
                    return;
                }

                var inboundCommunicationExtender = GetActiveInboundCommunicationExtender();
                if (inboundCommunicationExtender != null)
                {
                    MailAction = MailType.Inbound;
                    var boResult = inboundCommunicationExtender.SetValueByRule("IndexMask.DivaTransferDate", DocumentDate);
                    Tracer.Information(Namespace.TraceCategory,
                        "SetDivaReceptionDate: DIVA-AssessmentDate/VouchertDate wird gesetzt: DocumentDate: {0} Result: {1}", DocumentDate, boResult);

                    // ReSharper disable once RedundantAssignment
                    DivaTransferDate = null;
                }
            }
        }

        //  entweder von Taxtype oder letzte Ergänzung aus Index-Auswahl
        private void SetDivaTaxType()
        {
            if (!IsDivaEst())
            {
                return;
            }

            // The automation rule is tried first, and the inbound defaults apply only if no topic
            // rule was set. DivaTaxType is cleared afterwards, so later snapshots no longer hold
            // it.
            using (TraceMethod(DivaTaxType))
            {
                SetDivaEstRuleFromAutomationSettings();
                SetDivaEstInboundDefaults();

                // ReSharper disable once RedundantAssignment
                DivaTaxType = null;
            }
        }

        // ReSharper disable once InconsistentNaming
        public bool IsDiva2Document()
        {
            using (TraceMethod())
            {
                // A document counts as a Diva 2 document only when its source type is
                // New_ReceivedDataFromAnalyserUnit.
                var result = SourceType == SourceTyp.New_ReceivedDataFromAnalyserUnit;
                TraceReturnValue(result);
                return result;
            }
        }

        // ReSharper disable once InconsistentNaming
        private bool IsDivaEst()
        {
            using (TraceMethod())
            {
                var result = false;

                // A case-insensitive prefix test, so "ESt" and "EST" both match. Null or empty
                // gives false.
                if (!string.IsNullOrEmpty(DivaTaxType) &&
                        DivaTaxType.StartsWith("EST", StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                }

                TraceReturnValue(result);
                return result;
            }
        }

        private void SetDivaEstRuleFromAutomationSettings()
        {
            using (TraceMethod())
            {
                // Requires PEA automation to be enabled and the assignment manager to be
                // available; otherwise nothing happens.
                if (PeaManager == null || !PeaManager.IsPeaAutomationEnabled() || AutomationSubjectAssignmentManager == null)
                {
                    return;
                }

                // A negative id means no PEA document type has that name, and the method stops
                // after tracing.
                var peaDocumentTypeId = AutomationSubjectAssignmentManager.GetPeaDocumentTypeIdByName("ESt-Bescheid");

                if (peaDocumentTypeId < 0)
                {
                    Tracer.Information(Namespace.TraceCategory, "SetDivaEstRuleFromAutomationSettings: Keine peaDocumentTypeId vorhanden! documentTypeDescription: {0}, DivaTaxType: {1}",
                        "ESt-Bescheid", DivaTaxType);
                    return;
                }

                var betreffKniggeId = AutomationSubjectAssignmentManager.GetPeaAssignmentKniggeId(peaDocumentTypeId);

                // A non-empty id becomes the selected topic rule, which refreshes topic fields and
                // assignments. An empty id is only traced.
                if (!string.IsNullOrEmpty(betreffKniggeId))
                {
                    Tracer.Information(Namespace.TraceCategory, "SetDivaEstRuleFromAutomationSettings: Betreffknigge wird gesetzt. TopicRule: {0}, peaDocumentTypeId: {1}, DivaTaxType: {2}",
                        betreffKniggeId, peaDocumentTypeId, DivaTaxType);
                    SelectedTopicRule = betreffKniggeId;
                }
                else
                {
                    Tracer.Information(Namespace.TraceCategory, "SetDivaEstRuleFromAutomationSettings: Kein Knigge vorhanden! peaDocumentTypeId: {0}, DivaTaxType: {1}",
                        peaDocumentTypeId, DivaTaxType);
                }
            }
        }

        private void SetDivaEstInboundDefaults()
        {
            using (TraceMethod())
            {
                // Does nothing when a topic rule is already set, for example by
                // SetDivaEstRuleFromAutomationSettings.
                if (!string.IsNullOrEmpty(SelectedTopicRule))
                {
                    return;
                }

                // Without an active inbound extender, neither the mail action nor the document
                // type number changes.
                var inboundCommunicationExtender = GetActiveInboundCommunicationExtender();
                if (inboundCommunicationExtender != null)
                {
                    MailAction = MailType.Inbound;
                    var boResult = inboundCommunicationExtender.SetValueByRule("InboundCommunicationDocumentTypeNumber", 1401);
                    Tracer.Information(Namespace.TraceCategory, "SetDivaEstInboundDefaults: DIVA-Steuerart wird gesetzt: DivaTaxType: {0} Result: {1}", DivaTaxType + "/1401", boResult);
                }
            }
        }

        //ReSharper disable once InconsistentNaming
        public string CreateIndexDataWithExternalMetadata(IExternalMetadataContainer metadataContainer)
        {
            // Builds index data for an external source, using keys that RestoreIndexData reads.
            // The year and document date are formatted with CurrentUICulture, and the transfer
            // date with CurrentCulture. metadataContainer must not be null.
            var indexData = new SerializedIndexData
            {
                IndexDataItems = new List<IndexDataItem>
                {
                    new IndexDataItem("IndexMask.SourceType", metadataContainer.SourceTyp.ToString()),
                    new IndexDataItem("IndexMask.DataType", "TAXCLIENT"),
                    new IndexDataItem("IndexMask.YearOfAssessment", metadataContainer.AssessmentPeriod?.ToString(CultureInfo.CurrentUICulture)),
                }
            };

            if (!string.IsNullOrEmpty(metadataContainer.CentralTaxClientNumber))
            {
                indexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Client", metadataContainer.CentralTaxClientNumber));
            }

            // A null assessment date gives null date items, which restore ignores because they do
            // not parse.
            indexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentDate", metadataContainer.AssessmentDate?.ToString(CultureInfo.CurrentUICulture)));
            indexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DivaTransferDate", metadataContainer.AssessmentDate?.ToString(CultureInfo.CurrentCulture)));
            indexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DivaTaxType", metadataContainer.TaxType));

            return SerializeIndexData(indexData);
        }

        private Guid _selectedClient;

        /// <summary>
        /// A change of the client id notifies the view, refreshes the topic and re-reads the
        /// workers.
        /// </summary>
        public Guid SelectedClient
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedClient);
                    return _selectedClient;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedClient != value)
                    {
                        _selectedClient = value;
                        FirePropertyChanged("SelectedClient");
                        UpdateTopic();
                        RefreshWorkers();
                    }
                }
            }
        }

        private ulong? _selectedClientNumber;

        public ulong? SelectedClientNumber
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedClientNumber);
                    return _selectedClientNumber;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    // Unchanged values and values matching no entry in Clients are ignored. A null
                    // value is accepted only when an entry without a number exists.
                    var clientExists = Clients.FirstOrDefault(c => c.Number == value) != null;

                    if (_selectedClientNumber != value && clientExists)
                    {
                        _selectedClientNumber = value;

                        using (new TraceScope(WorkflowModule.SetSelectedTopicRule, "SelectedClientNumber - FirePropertyChanged"))
                        {
                            FirePropertyChanged("SelectedClientNumber");
                        }

                        // For TAXCLIENT, the assignment list is replaced without a merge, and the
                        // law file is cleared.
                        if (SelectedIndexDataType == "TAXCLIENT")
                        {
                            RefreshAssignments(false);
                            SelectedLawfile = null;
                        }
                        // Topic, workers, order of responsible employees and client validation
                        // follow, and the edit manager's events are detached.
                        UpdateTopic();
                        RefreshWorkers();
                        SortResponsibleEmployees();
                        DoClientValidation();

                        SddEditManager.DetachEvents();
                    }
                }
            }
        }

        private string _selectedClientName;

        public string SelectedClientName
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedClientName);
                    return _selectedClientName;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    // A real change notifies the view and refreshes the topic.
                    if (_selectedClientName != value)
                    {
                        _selectedClientName = value;
                        FirePropertyChanged("SelectedClientName");
                        UpdateTopic();
                    }
                }
            }
        }

        public IList<IBrowseLawfile> Lawfiles
        {
            get
            {
                using (TraceMethod())
                {
                    // Created on first read over the Phantasy data access. Unlike Clients, it does
                    // not start a load.
                    _lawfiles = _lawfiles ?? (_lawfiles = new LawfileLazyLoadCollection<IBrowseLawfile>(PhantasyDataAccess));

                    TraceReturnValue(_lawfiles);
                    return _lawfiles;
                }
            }
        }

        private string _selectedLawfile;

        public string SelectedLawfile
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedLawfile);

                    return _selectedLawfile;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    // Assignments are re-read only while the data type is LAWFILE. The topic is
                    // refreshed for every change.
                    if (_selectedLawfile != value)
                    {
                        _selectedLawfile = value;

                        if (SelectedIndexDataType == "LAWFILE")
                        {
                            RefreshAssignments();
                        }

                        FirePropertyChanged("SelectedLawfile");
                        UpdateTopic();
                    }
                }
            }
        }

        public string SelectedTopicRule
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedTopicRule);
                    return _selectedTopicRule;
                }
            }
            set
            {
                using (TraceMethod(value))
                using (new TraceScope(WorkflowModule.SetSelectedTopicRule, "SetSelectedTopicRule"))
                {
                    // Besides the notifications, a change updates topic fields and always replaces
                    // the assignment list.
                    if (_selectedTopicRule != value)
                    {
                        _selectedTopicRule = value;
                        FirePropertyChanged("SelectedTopicRule");
                        FirePropertyChanged("TopicEnabled");
                        FirePropertyChanged("TopicDisabled");

                        // Outside RECORD, the topic rule manager updates the dependent fields
                        // unless suspended. During CreateNewIndexData, suspension is lifted for
                        // this setter on purpose.
                        if (_selectedIndexDataType != "RECORD")
                        {
                            if (!SuspendWhileRefreshingIndexData)
                            {
                                BetreffKniggeManager.SetFields(this);
                            }
                        }
                        else
                        {
                            if (!SuspendWhileRefreshingIndexData)
                            {
                                UpdateTopic();
                            }
                        }

                        // Assignments are re-read because the assignment filter uses the selected
                        // rule.
                        RefreshAssignments(false);
                    }

                    // Document type hints are cleared even when the value is unchanged.
                    RemoveDocumentTypeHints();
                }
            }
        }

        public string SelectedYearOfAssessmentList
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedYearOfAssessmentList);
                    return _selectedYearOfAssessmentList;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    // Compares with the raw value, while the stored value is the normalized text.
                    // For example, assigning "19" again after it was normalized to "2019;"
                    // normalizes and notifies again.
                    if (_selectedYearOfAssessmentList == value)
                    {
                        return;
                    }

                    // Normalizes before storing, then notifies and refreshes the topic.
                    _selectedYearOfAssessmentList = AutoCompleteYearsOfAssessment(value);
                    FirePropertyChanged("SelectedYearOfAssessmentList");
                    UpdateTopic();
                }
            }
        }

        /// <summary>
        /// Normalizes a semicolon separated year list. 0 to 80 become 2000 to 2080, and 81 to 99
        /// become 1981 to 1999. Other numbers and non-numeric parts are kept, empty parts are
        /// dropped, and every kept part ends with a semicolon. For example, "19;85;;2021" gives
        /// "2019;1985;2021;". Null or empty gives an empty string.
        /// </summary>
        private string AutoCompleteYearsOfAssessment(string yearsOfAssessmentList)
        {
            using (TraceMethod())
            {
                var result = string.Empty;
                if (!string.IsNullOrEmpty(yearsOfAssessmentList))
                {
                    var separatedAssessmentYears = yearsOfAssessmentList.Split(';');
                    if (yearsOfAssessmentList.Any())
                    {
                        var autoCompleteYearOfAssessment = new StringBuilder();
                        foreach (var yearOfAssessment in separatedAssessmentYears)
                        {
                            if (int.TryParse(yearOfAssessment, out var year))
                            {
                                if (year >= 0 && year <= 80)
                                {
                                    year += 2000;
                                }

                                if (year > 80 && year <= 99)
                                {
                                    year += 1900;
                                }

                                autoCompleteYearOfAssessment.Append(Convert.ToString(year));
                                autoCompleteYearOfAssessment.Append(";");
                            }
                            else if (!string.IsNullOrEmpty(yearOfAssessment))
                            {
                                autoCompleteYearOfAssessment.Append(yearOfAssessment);
                                autoCompleteYearOfAssessment.Append(";");
                            }
                        }

                        result = autoCompleteYearOfAssessment.ToString();
                    }
                }

                TraceReturnValue(result);
                return result;
            }
        }

        public bool TopicEnabled
        {
            get
            {
                using (TraceMethod())
                {
                    var result = IsTopicEnabledSetting();
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        public bool TopicDisabled
        {
            get
            {
                using (TraceMethod())
                {
                    var result = !TopicEnabled;
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Enabled only when a topic rule is selected and the type is TAXCLIENT or LAWFILE.
        /// </summary>
        public bool TopicExtensionEnabled
        {
            get
            {
                using (TraceMethod())
                {
                    var result = !string.IsNullOrEmpty(SelectedTopicRule) &&
                                 (string.Equals(_selectedIndexDataType, "TAXCLIENT") ||
                                  string.Equals(_selectedIndexDataType, "LAWFILE"));
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        public IList<IBetreffKnigge> TopicRules
        {
            get
            {
                using (TraceMethod())
                {
                    // Read once from the DMS data access and cached. An empty list makes
                    // ConfirmConfigurationValue hide panelTopicRules.
                    var result = _topicRules ?? (_topicRules = DmsDataAccess.ReadBetreffKnigge());
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        public IList<IZugriffsliste> AccessControlLists
        {
            get
            {
                using (TraceMethod())
                {
                    // Created empty on first read. It is filled only while the user has made
                    // access control visible.
                    if (_accessControlLists == null)
                    {
                        RefreshAccessControlLists();
                    }

                    TraceReturnValue(_accessControlLists);
                    return _accessControlLists;
                }
            }
        }

        /// <summary>
        /// Creates the list if needed, and reads the access control lists once the user has made
        /// them visible. Later calls never read again, so the list keeps its first content.
        /// </summary>
        private void RefreshAccessControlLists()
        {
            using (TraceMethod())
            {
                if (_accessControlLists == null)
                {
                    _accessControlLists = new BindingList<IZugriffsliste>();
                }

                if (AccessControlVisibleConfiguredByUser)
                {
                    Tracer.Verbose(Namespace.TraceCategory, "RefreshAccessControlLists: AccessControlListVisible = TRUE");
                    // The read flag stops a second read, also when the visibility is switched off
                    // and on again.
                    if (!_accessControlListsRead)
                    {
                        Tracer.Verbose(Namespace.TraceCategory, "RefreshAccessControlLists: ReadZugriffsliste");
                        var accessControlLists = DmsDataAccess.ReadZugriffsliste();

                        // Notifications are turned off while items are added, and a single reset
                        // is raised at the end.
                        _accessControlLists.RaiseListChangedEvents = false;
                        foreach (var accessControlList in accessControlLists)
                        {
                            _accessControlLists.Add(accessControlList);
                        }

                        _accessControlLists.RaiseListChangedEvents = true;

                        _accessControlLists.ResetBindings();

                        _accessControlListsRead = true;
                    }
                }
                else
                {
                    Tracer.Verbose(Namespace.TraceCategory, "RefreshAccessControlLists: AccessControlListVisible = FALSE");
                }
            }
        }

        public BindingList<IWorker> Workers
        {
            get
            {
                using (TraceMethod())
                {
                    // Created empty on first read. RefreshWorkers fills it only when a client is
                    // selected and the worker panel is visible.
                    if (_workerList == null)
                    {
                        _workerList = new BindingList<IWorker>();
                        RefreshWorkers();
                    }

                    TraceReturnValue(_workerList);
                    return _workerList;
                }
            }
        }

        /// <summary>
        /// Synchronizes Workers by SysRowId with the workers read for the selected client. Entries
        /// no longer present are removed, new ones are appended, and existing objects are kept, so
        /// bound controls keep their items. The selected worker is cleared when it is no longer
        /// listed.
        /// </summary>
        private void RefreshWorkers()
        {
            using (TraceMethod())
            {
                // A null panel visibility counts as hidden, so nothing is read.
                if (SelectedClientNumber == null || WorkersVisible!=true)
                {
                    // no refresh
                    return;
                }

                var client = Clients.FirstOrDefault(c => c.Number == SelectedClientNumber);
                // The client must be in the list and must have a non-empty id.
                if (client == null || client.ID == Guid.Empty)
                {
                    // list has been refreshed and the selected client is not longer in that list
                    return;
                }
                var workers = DmsDataAccess.ReadWorker(Convert.ToString(client.ID));
                // Notifications stay off until the final ResetBindings.
                Workers.RaiseListChangedEvents = false;

                var filteredEntryHash = new Hashtable();

                // gleiche String auf gleich Referenz
                foreach (var newEntry in workers)
                {
                    filteredEntryHash.Add(newEntry.SysRowId, newEntry);
                }
                // Entries that are no longer read are removed. Duplicate SysRowIds in the read
                // result throw at Hashtable.Add.
                foreach (var removalItem in Workers.Where(existingItem => !filteredEntryHash.ContainsKey(existingItem.SysRowId))
                    .ToList())
                {
                    Workers.Remove(removalItem); // ReSharper in Ordnung
                }


                filteredEntryHash.Clear();
                // gleiche String auf gleich Referenz
                foreach (var included in Workers)
                {
                    filteredEntryHash.Add(included.SysRowId, included);
                }
                // Only entries not already present are appended, so existing objects keep their
                // identity.
                foreach (var newEntry in workers.Where(newEntry => !filteredEntryHash.ContainsKey(newEntry.SysRowId)))
                {
                    Workers.Add(newEntry);
                }
                // falls die SelectedValues sich nicht in der DropDown-Liste befinden (manuell manipuliert kommt auch workers raus)
                if (Workers.Any(r => r.SysRowId == _selectedWorker ) == false && _selectedWorker != null)
                {
                    // A selection that is not in the list is cleared through the setter, which
                    // also refreshes the topic.
                    SelectedWorker = null;
                }


                Workers.RaiseListChangedEvents = true;
                Workers.ResetBindings();
            }
        }

        public IList<IBelegStatus> BelegStatus
        {
            get
            {
                using (TraceMethod())
                {
                    // Read once from the DMS data access and cached. The baseline and the reset
                    // look up the status described as "zu buchen" here.
                    var result = _belegStatus ?? (_belegStatus = DmsDataAccess.ReadBelegStatus());
                    TraceReturnValue(result);
                    return result;
                }
            }
        }

        public string SelectedAccessControlList
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedAccessControlList);
                    return _selectedAccessControlList;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedAccessControlList != value)
                    {
                        _selectedAccessControlList = value;
                        FirePropertyChanged("SelectedAccessControlList");
                    }
                }
            }
        }

        public string SelectedWorker
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedWorker);
                    return _selectedWorker;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedWorker != value)
                    {
                        _selectedWorker = value;
                        FirePropertyChanged("SelectedWorker");
                        UpdateTopic();
                    }
                }
            }
        }

        public string SelectedBelegStatus
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedBelegStatus);
                    return _selectedBelegStatus;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_selectedBelegStatus != value)
                    {
                        _selectedBelegStatus = value;
                        FirePropertyChanged("SelectedBelegStatus");
                    }
                }
            }
        }

        public string SelectedAssignment
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_selectedAssignment);
                    return _selectedAssignment;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    // "0" is treated as no assignment and stored as an empty string.
                    if (value == "0")
                    {
                        value = string.Empty;
                    }

                    if (_selectedAssignment != value)
                    {
                        _selectedAssignment = value;
                        FirePropertyChanged("SelectedAssignment");
                        UpdateTopic();
                    }
                }
            }
        }

        public BindingList<IComfortAssignment> Assignments
        {
            get
            {
                using (TraceMethod())
                {
                    // Created empty on first read and filled once through RefreshAssignments.
                    if (_assignments == null)
                    {
                        _assignments = new BindingList<IComfortAssignment>();
                        RefreshAssignments();
                    }

                    TraceReturnValue(_assignments);
                    return _assignments;
                }
            }
        }

        /// <summary>
        /// Re-reads the assignments for the selected client, or for the selected law file under
        /// LAWFILE, and updates the bound list. With hash set, the list is merged by
        /// YearOfAssignmentAndNumber and existing objects are kept; otherwise it is cleared and
        /// refilled. A selection that is no longer listed is cleared. With PEA automation, the
        /// filter's pick is applied only when nothing is selected.
        /// </summary>
        protected override void RefreshAssignments(bool hash = true)
        {
            using (TraceMethod())
            {
                if (!AssignmentsVisible)
                {
                    // zukünftiges Feature..
                    return;
                }

                if (!AssignmentsVisibleConfiguredByUser)
                {
                    return;
                }

                using (new TraceScope(WorkflowModule.RefreshAssignments, "RefreshAssignments"))
                {
                    IList<IComfortAssignment> readValues;
                    // Without a selected client, the number 0 is used.
                    if (SelectedIndexDataType != "LAWFILE")
                    {
                        readValues = AssignmentDataAccess.GetComfortAssignmentsForClient(SelectedClientNumber.GetValueOrDefault().ToString(CultureInfo.InvariantCulture), null /* year */);
                    }
                    else
                    {
                        // A law file value that is not a GUID is read as Guid.Empty.
                        readValues =
                            PhantasyDataAccess.GetComfortAssignmentsForLawfile(
                                Utilities.IsGuid(SelectedLawfile) ? new Guid(SelectedLawfile) : Guid.Empty);
                    }

                    Assignments.RaiseListChangedEvents = false;

                    if (Clients != null && Clients.Count > 0)
                    {
                        var mandandClient = Clients.FirstOrDefault(x => (x.Number == SelectedClientNumber));
                        // For a central client, the assignments of every company linked to it are
                        // appended to the read list.
                        if (mandandClient != null && mandandClient.IsCentralClient)
                        {
                            var companyList = SddDataAccess.ReadCompanyForClient(Convert.ToString(mandandClient.ID));
                            var centralTaxAssignementList = new List<IComfortAssignment>();
                            foreach (var company in companyList)
                            {
                                centralTaxAssignementList.AddRange(AssignmentDataAccess.GetCompanyAssignments(Convert.ToString(company.Number)));
                            }

                            foreach (var centralAssignment in centralTaxAssignementList)
                            {
                                readValues.Add(centralAssignment);
                            }
                        }
                    }

                    IComfortAssignment filteredAssignement = null;
                    // The filter picks one assignment from the read values using the year of
                    // assessment and the topic rule.
                    if (ComfortAssignmentFilter != null && PeaManager.IsPeaAutomationEnabled())
                    {
                        filteredAssignement = ComfortAssignmentFilter.FilterComfortAssignment(readValues, SelectedYearOfAssessment, SelectedTopicRule);

                        if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Information, Namespace.TraceCategory))
                        {
                            Tracer.Information(Namespace.TraceCategory,
                                "ComfortAssignmentFilter.FilterComfortAssignment - Auftrag: {0}", filteredAssignement?.YearOfAssignmentAndNumber);
                        }
                    }

                    // The merge removes entries that are no longer read and appends new ones.
                    // Duplicate keys in either list throw at Hashtable.Add.
                    if (hash)
                    {
                        var filteredEntryHash = new Hashtable();
                        // gleiche String auf gleich Referenz
                        foreach (var newEntry in readValues)
                        {
                            filteredEntryHash.Add(newEntry.YearOfAssignmentAndNumber, newEntry);
                        }

                        foreach (var existingItem in _assignments.Where(existingItem => !filteredEntryHash.ContainsKey(existingItem.YearOfAssignmentAndNumber)).ToList())
                        {
                            _assignments.Remove(existingItem);
                        }

                        filteredEntryHash.Clear();

                        // gleiche String auf gleich Referenz
                        foreach (var included in _assignments)
                        {
                            filteredEntryHash.Add(included.YearOfAssignmentAndNumber, included);
                        }

                        foreach (var newEntry in readValues.Where(newEntry => !filteredEntryHash.ContainsKey(newEntry.YearOfAssignmentAndNumber)))
                        {
                            _assignments.Add(newEntry);
                        }
                    }
                    else
                    {
                        // Without hash, the list is refilled in the read order.
                        _assignments.Clear();
                        foreach (var comfortAssignment in readValues)
                        {
                            _assignments.Add(comfortAssignment);
                        }
                    }

                    // The selected assignment is cleared through the setter when it is not in the
                    // list; an empty selection stays as it is.
                    if (!Assignments.Any(o => o.YearOfAssignmentAndNumber == _selectedAssignment) && _selectedAssignment != null)
                    {
                        SelectedAssignment = null;
                    }

                    Assignments.RaiseListChangedEvents = true;

                    Assignments.ResetBindings();

                    // The filter's pick never replaces an existing selection.
                    if (filteredAssignement != null && string.IsNullOrEmpty(SelectedAssignment))
                    {
                        SelectedAssignment = filteredAssignement.YearOfAssignmentAndNumber;
                    }
                }
            }
        }

        public SourceTyp SourceType
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_sourceType);
                    return _sourceType;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_sourceType == value)
                    {
                        return;
                    }

                    _sourceType = value;
                    FirePropertyChanged(nameof(SourceType));
                }
            }
        }

        public DateTime? DivaTransferDate
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_divaTransferDate);
                    return _divaTransferDate;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_divaTransferDate == value)
                    {
                        return;
                    }

                    _divaTransferDate = value;
                    FirePropertyChanged(nameof(DivaTransferDate));
                }
            }
        }

        public string DivaTaxType
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_divaTaxType);
                    return _divaTaxType;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_divaTaxType == value)
                    {
                        return;
                    }

                    _divaTaxType = value;
                    FirePropertyChanged(nameof(DivaTaxType));
                }
            }
        }

        public DateTime? DocumentDate
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_documentDate);
                    return _documentDate;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_documentDate == value)
                    {
                        return;
                    }

                    _documentDate = value;
                    // Also notifies DocumentDateIndexMask, which exposes the same value under
                    // another name, and then refreshes the topic.
                    FirePropertyChanged(nameof(DocumentDateIndexMask));
                    FirePropertyChanged(nameof(DocumentDate));

                    UpdateTopic();
                }
            }
        }

        public DateTime? DocumentDateIndexMask
        {
            get => DocumentDate;
            set => DocumentDate = value;
        }

        private string _topicExtension;
        public string TopicExtension
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_topicExtension);
                    return _topicExtension;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_topicExtension != value)
                    {
                        _topicExtension = value;
                        FirePropertyChanged("TopicExtension");
                        UpdateTopic();
                    }
                }
            }
        }

        public MailType MailAction
        {
            get
            {
                using (TraceMethod())
                {
                    TraceReturnValue(_mailAction);
                    return _mailAction;
                }
            }
            set
            {
                using (TraceMethod(value))
                {
                    if (_mailAction != value)
                    {
                        // Inbound and Outbound are accepted only while the matching communication
                        // extender is active; other values are ignored without notice. An accepted
                        // value updates the form configuration and extenders.
                        if (((value == MailType.Inbound) && IsInboundCommunicationExtenderActive) ||
                            ((value == MailType.Outbound) && IsOutboundCommunicationExtenderActive) ||
                            (value == MailType.None))
                        {
                            _mailAction = value;
                            FirePropertyChanged("MailAction");
                            DetermineConfigurationAndVisibility();
                        }
                    }

                    // The topic rule manager updates the extender fields on every assignment, even
                    // when the value is unchanged or rejected.
                    BetreffKniggeManager.SetExtenderFields(this);
                }
            }
        }

        protected override void UpdateTopic()
        {
            using (TraceMethod())
            {
                // RECORD has no topic rules, so nothing is updated for it.
                if (_selectedIndexDataType == "RECORD")
                {
                    return;
                }

                BetreffKniggeManager.UpdateRules(this);
            }
        }

        public override bool ConfirmConfigurationValue(string key, ConfiguredProperty configuredProperty, bool preferredValue)
        {
            // panelTopicRules is disabled or hidden when there are no topic rules.
            if (key == "panelTopicRules")
            {
                if (configuredProperty == ConfiguredProperty.Active ||
                    configuredProperty == ConfiguredProperty.Visible ||
                    configuredProperty == ConfiguredProperty.ActiveAndVisible)
                {
                    if (TopicRules.Count <= 0)
                    {
                        return false;
                    }
                }
            }

            if (key == "panelAssignment")
            {
                if (configuredProperty == ConfiguredProperty.Active ||
                    configuredProperty == ConfiguredProperty.Visible ||
                    configuredProperty == ConfiguredProperty.ActiveAndVisible)
                {
                    if (!AssignmentsVisible)
                    {
                        return false;
                    } // zukünftiges Feature..
                }

                // Records the Visible preference of panelAssignment. RefreshAssignments checks it
                // on every call.
                if (configuredProperty == ConfiguredProperty.Visible)
                {
                    AssignmentsVisibleConfiguredByUser = preferredValue;
                    // wird eh bei RefeshAssignment () behandelt
                }
            }

            if (key == "panelAccessControlList" &&
                configuredProperty == ConfiguredProperty.Visible)
            {
                // Records the Visible preference of panelAccessControlList. Turning it on reads
                // the lists.
                AccessControlVisibleConfiguredByUser = preferredValue;
            }

            if (key == "panelInboundOutboundOptions")
            {
                if (configuredProperty == ConfiguredProperty.Active ||
                    configuredProperty == ConfiguredProperty.Visible ||
                    configuredProperty == ConfiguredProperty.ActiveAndVisible)
                {
                    // The inbound and outbound options are disabled or hidden when no extender was
                    // added.
                    if (Extenders.Count == 0)
                    {
                        return false;
                    }
                }
            }

            // In all other cases the configured value is returned unchanged.
            return preferredValue;
        }

        public bool ConfirmMessageDisplay(IMessageObject messageObject)
        {
            // Only messages whose identification starts with "DK" are shown.
            return messageObject.Identification.StartsWith("DK");
        }

        protected override string AdjustCopiedIndexData(string completeIndexData, string analyzerDataOfSelectedDoc)
        {
            // After the base adjustment, the copied index data is returned only when the selected
            // document has no analyzer data; otherwise the result is null.
            completeIndexData = base.AdjustCopiedIndexData(completeIndexData, analyzerDataOfSelectedDoc);

            if (string.IsNullOrEmpty(analyzerDataOfSelectedDoc))
            {
                return completeIndexData;
            }

            return null;
        }

        private bool IsTopicEnabledSetting()
        {
            var result = true;
            // The topic is enabled unless a rule is selected on a non-RECORD type and the topic
            // rule manager reports the topic as disabled. The manager is asked in every case.
            var kzDisableBetreff = BetreffKniggeManager.CheckKzDisableBetreff();

            if (!string.IsNullOrEmpty(SelectedTopicRule) && SelectedIndexDataType != "RECORD")
            {
                result = !kzDisableBetreff;
            }

            return result;
        }

        private IVgsManager _vgsManager;
        private VgsStates _vgsCalled = VgsStates.NotCalled;
        /// <summary>
        /// Flags for analyzer suggestions that have already been applied. They are stored with the
        /// index data and reset at the start of RestoreIndexData.
        /// </summary>
        private AnalyserAssignmentState _analyserDataAssignmentState = AnalyserAssignmentState.None;
        private SourceTyp _sourceType = SourceTyp.Unknown;
        private bool? _workersVisible;

        /// <summary>
        /// Resolved lazily and cached. All Vgs calls and result checks go through it.
        /// </summary>
        public IVgsManager VgsManager
        {
            get
            {
                using (TraceMethod())
                {
                    if (_vgsManager == null)
                    {
                        _vgsManager = WorkItem.Services.Get<IVgsManager>();
                    }

                    TraceReturnValue(_vgsManager);
                    return _vgsManager;
                }
            }
        }

        public void ChangeTaxClientLater(Guid mandantGuid, bool showToolTip)
        {
            // Hands the client change to the Vgs manager for later processing, together with the
            // analyzer geometry for the current client joined with semicolons. A document without
            // a Guid is passed as Guid.Empty.
            var geometryInformation = string.Join(";", PeaManager.GetGeometryInformationByKey(AnalyzerData, "IndexMask.Client", SelectedClientNumber.ToString()));
            var result = VgsManager.ChangeTaxClientLater(mandantGuid, Document.Guid ?? Guid.Empty, geometryInformation);

            CheckVgsResult(result, showToolTip);
        }

        public void ChangeTaxClientImmediatelly(Guid mandantGuid, bool showToolTip)
        {
            // The immediate change runs only when DapStarted reports true; otherwise the call is
            // marked Failed and a hint is shown.
            if (!CheckDapStarted(showToolTip))
            {
                return;
            }

            var geometryInformation = string.Join(";", PeaManager.GetGeometryInformationByKey(AnalyzerData, "IndexMask.Client", SelectedClientNumber.ToString()));
            var result = VgsManager.ChangeTaxClient(mandantGuid, Document.Guid ?? Guid.Empty, geometryInformation);

            CheckVgsResult(result, showToolTip);
        }

        private void CheckVgsResult(int result, bool showToolTip)
        {
            // Records the outcome in VgsCalled, clears all earlier Vgs messages and shows the
            // message for this result. Key DKO10024 shows nothing at all.
            VgsCalled = VgsManager.VgsSuccessfullyCalled(result);

            var messageKey = VgsManager.GetResultMessageKey(result);
            RemoveAllVgsMessagesInQualityWindow();

            // For this key, the quality window stays cleared and no tool tip is set.
            if (messageKey == "DKO10024")
            {
                return; // kein Qualitätsfenster, Dialog oder Tooltip anzeigen
            }

            ShowVgsResultInQualityWindow(messageKey);

            if (showToolTip)
            {
                WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.VgsMessage"] = messageKey;
            }
        }

        private bool CheckDapStarted(bool showToolTip)
        {
            // When DapStarted is false, the state becomes Failed, which the VgsCalled setter
            // ignores after a success. The hint is shown in the quality window and, on request, as
            // a tool tip.
            var dapStarted = VgsManager.DapStarted();

            if(!dapStarted)
            {
                VgsCalled = VgsStates.Failed;

                if (showToolTip)
                {
                    WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.VgsMessage"] = "DKO10026";
                }

                ShowVgsResultInQualityWindow("DKO10026");

                return false;
            }

            return true;
        }

        private void ShowVgsResultInQualityWindow(string messageKey)
        {
            // Removes any earlier copy of the message before showing it again.
            FireRemoveMessagesInQualityWindow(messageKey);
            FireShowMessageObjectInQualityWindow(messageKey);
        }

        private void RemoveAllVgsMessagesInQualityWindow()
        {
            FireRemoveMessagesInQualityWindow("DKO10023");
            FireRemoveMessagesInQualityWindow("DKO10024");
            FireRemoveMessagesInQualityWindow("DKO10025");
            FireRemoveMessagesInQualityWindow("DKO10026");
        }

        private void RemoveClientDataCareHints()
        {
            // Removes every Vgs and client data message and resets the two client validation
            // entries in WorkItem.State.
            RemoveAllVgsMessagesInQualityWindow();
            FireRemoveMessagesInQualityWindow("DKO10038");
            FireRemoveMessagesInQualityWindow("DKO10037");

            // Clearing ValidationResults also drops results of the document type check, because
            // both checks share this key.
            WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults"] = null;
            WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowClientDataDifference"] = false;
        }

        private void RemoveDocumentTypeHints()
        {
            FireRemoveMessagesInQualityWindow("DKO10046");

            WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults"] = null;
            WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.ShowMissingDocTypeMapping"] = false;
        }

        /// <summary>
        /// Published with global scope, unlike the other quality window events.
        /// </summary>
        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Presentation.RemoveMessagesInQualityWindow", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<string>> RemoveMessagesInQualityWindow;

        private void FireRemoveMessagesInQualityWindow(string messageId)
        {
            using (TraceMethod())
            {
                RemoveMessagesInQualityWindow?.Invoke(this, new DataEventArgs<string>(messageId));
            }
        }

        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Presentation.ShowValidationResultsInQualityWindow")]
        public event EventHandler<EventArgs> ShowValidationResultsInQualityWindow;

        public void FireShowValidationResultsInQualityWindow()
        {
            using (TraceMethod())
            {
                ShowValidationResultsInQualityWindow?.Invoke(this, EventArgs.Empty);
            }
        }

        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Presentation.ShowMessageObjectQualityWindow")]
        public event EventHandler<DataEventArgs<string>> ShowMessageObjectInQualityWindow;

        private void FireShowMessageObjectInQualityWindow(string messageId)
        {
            using (TraceMethod())
            {
                ShowMessageObjectInQualityWindow?.Invoke(this, new DataEventArgs<string>(messageId));
            }
        }

        private ISddEditManager SddEditManager
        {
            get
            {
                using (TraceMethod())
                {
                    if (_sddEditManager == null)
                    {
                        _sddEditManager = WorkItem.Services.Get<ISddEditManager>();
                    }

                    TraceReturnValue(_sddEditManager);
                    return _sddEditManager;
                }
            }
        }

        public void CreateNewTaxClientEditHost()
        {
            using (TraceMethod())
            {
                SddEditManager.ShowSddEditorCreateClient();
            }
        }

        public void ChangeTaxClientEditHost(Guid mandantGuid)
        {
            using (TraceMethod())
            {
                SddEditManager.ShowSddEditorChangeClient(mandantGuid);
            }
        }

        /// <summary>
        /// A client created in the editor counts as a successful Vgs call, which clears client data
        /// hints. The new client is then announced if SddDataAccess can find it.
        /// </summary>
        [EventSubscription("topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientCreated", ThreadOption.UserInterface)]
        public void OnSddEditorClientCreated(object sender, DataEventArgs<Guid> e)
        {
            using (TraceMethod())
            {
                RemoveAllVgsMessagesInQualityWindow();
                // Old Vgs messages are removed before the state change runs DoClientValidation.
                VgsCalled = VgsStates.Called;

                var taxClient = SddDataAccess.Find(e.Data);
                if (taxClient != null)
                {
                    FireNewTaxClientCreated(taxClient);
                }
            }
        }

        [EventSubscription("topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientUpdated", ThreadOption.UserInterface)]
        public void OnSddEditorClientUpdated(object sender, DataEventArgs<Guid> e)
        {
            using (TraceMethod())
            {
                RemoveAllVgsMessagesInQualityWindow();
                VgsCalled = VgsStates.Called;

                var taxClient = SddDataAccess.Find(e.Data);
                if (taxClient != null)
                {
                    FireTaxClientChanged(taxClient);
                }
            }
        }

        /// <summary>
        /// Raised only when the created client can be found by its Guid.
        /// </summary>
        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Business.NewTaxClientCreated")]
        public event EventHandler<DataEventArgs<ITaxClient>> NewTaxClientCreated;

        private void FireNewTaxClientCreated(ITaxClient taxClient)
        {
            using (TraceMethod())
            {
                NewTaxClientCreated?.Invoke(this, new DataEventArgs<ITaxClient>(taxClient));
            }
        }

        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Business.TaxClientChanged")]
        public event EventHandler<DataEventArgs<ITaxClient>> TaxClientChanged;

        private void FireTaxClientChanged(ITaxClient taxClient)
        {
            using (TraceMethod())
            {
                TaxClientChanged?.Invoke(this, new DataEventArgs<ITaxClient>(taxClient));
            }
        }

        protected override void ProcessZUGFeRDResult()
        {
            // The base processing runs first and sets ZUGFeRDResult.
            base.ProcessZUGFeRDResult();

            if(ZUGFeRDResult != null)
            {
                // Client, document date and note are taken from the invoice only when no client is
                // selected yet, and the note is then hidden.
                if(SelectedClientNumber == null)
                {
                    SetClientNumberByZUGFeRDInformation();
                    SetDocumentDateByZUGFeRDInformation();
                    Note = GetNoteByZUGFeRDInformation(this.ZUGFeRDResult);
                    ShowNote = false;
                }

                // The e-invoice hint is shown whenever a result exists, whether or not fields were
                // filled.
                FireShowMessageObjectInQualityWindow("DKO10040");
            }

            // IsZugferdInvoice is notified in every case, also without a result.
            FirePropertyChanged(nameof(IsZugferdInvoice));
        }

        private void SetClientNumberByZUGFeRDInformation()
        {
            if (SelectedClientNumber == null && ZUGFeRDResult != null)
            {
                // Takes the first Company among the e-invoice results. The client setter ignores
                // numbers that are not in Clients.
                var company = ZUGFeRDResult.Results.Cast<Result>().Where(obj => obj is Torderel.ZUGFeRD.Interface.BusinessObjects.Company).Select(obj => obj as Torderel.ZUGFeRD.Interface.BusinessObjects.Company).FirstOrDefault();
                if (company != null)
                {
                    SelectedClientNumber = company.Number;
                }
            }
        }

        private void SetDocumentDateByZUGFeRDInformation()
        {
            // The invoice date is used only when no document date is set.
            if (DocumentDate == null)
            {
                if (this.ZugferdInvoiceDate != null)
                {
                    this.DocumentDate = this.ZugferdInvoiceDate;
                }
            }
        }

        /// <summary>
        /// Runs before index data is copied to another document, and clears e-invoice and Diva
        /// values in the dictionary that will be copied.
        /// </summary>
        [EventSubscription("Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals.EventKeys.BeforeCopyIndexData", ThreadOption.UserInterface)]
        public void IndexMaskPresentation_BeforeCopyIndexData(object sender, DataEventArgs<IDictionary<string, string>> e)
        {
            // The e-invoice values are handled first, then the Diva and source type entries.
            BeforeCopyIndexDataForZugferdInvoice(e);
            BeforeCopyIndexDataForDiva(e);
        }

        private void BeforeCopyIndexDataForDiva(DataEventArgs<IDictionary<string, string>> dataEventArgs)
        {
            // A missing event argument or dictionary leaves everything unchanged.
            if(dataEventArgs == null || dataEventArgs.Data == null)
            {
                return;
            }

            var indexDataDictionary = dataEventArgs.Data;

            // Existing entries are set to null so they do not pass to the copy. Keys that are
            // absent are not added.
            if (indexDataDictionary.ContainsKey("IndexMask.DivaTaxType"))
            {
                indexDataDictionary["IndexMask.DivaTaxType"] = null;
            }

            if (indexDataDictionary.ContainsKey("IndexMask.DivaTransferDate"))
            {
                indexDataDictionary["IndexMask.DivaTransferDate"] = null;
            }

            if (indexDataDictionary.ContainsKey(CustomIdTemp.SourceType))
            {
                indexDataDictionary[CustomIdTemp.SourceType] = null;
            }
        }
    }
}
