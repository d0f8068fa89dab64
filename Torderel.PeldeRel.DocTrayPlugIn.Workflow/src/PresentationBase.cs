/*
 * Holds the state of an index mask and the rules for filing a tray document under area, folder,
 * register, year, month, status, reminder and note. The area, folder and register selections
 * cascade: each setter reloads the lists below it, and invalid child choices are cleared.
 * SelectDocument is the main entry point. It saves the previous document's index data when
 * IndexDataChanged says it differs, can carry that data over to the next document, then resets the
 * fields through CreateNewIndexData. For PDF or XML documents with a processed electronic-invoice
 * result, GetZUGFeRDResult and ProcessZUGFeRDResult fill amount, number and date, set a warning or
 * information level, and drive the viewer. Index data travels as XML of SerializedIndexData
 * key/value items, and service instances are fetched lazily from the WorkItem. Its type description is
 * 007's ViewModelBase's and it is an IEditableObject, so that Mono's WinForms binding follows the masks'
 * PropertyChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using PeldeRel.Dokumentekorb.Data;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Viewer;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Employee;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.CommonComponent;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.PeldeRel.Data.ServiceLocator;
using Torderel.PeldeRel.Interface.Common;
using Torderel.PeldeRel.Interface.Components;
using Torderel.PeldeRel.Interface.Globals;
using Torderel.Framework.Collections;
using Torderel.Framework.Cqrs;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Extenders;
using Torderel.Framework.Messages;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Validation;
using Torderel.Framework.WorkItemModel;
using System.Xml;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.ZUGFeRD.Interface;
using System.IO;
using System.Runtime.Serialization;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using AnalyserData = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData;
using IBenchmarkTraceService = Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    // ReSharper disable once InconsistentNaming
    [TypeDescriptionProvider(typeof(global::PeldeRel.Migration.Wizard.Base.Presentation.Common.ViewModelBase.ChangedEventsProvider))]
    public class PresentationBase : IEditableObject
    {
        /// <summary>
        /// Owning work item; it supplies every service below and the shared RootWorkItem.State into
        /// which the area, folder and register lists are published.
        /// </summary>
        protected readonly WorkItem WorkItem;

        private ITypeCatalog _typeCatalog;
        /// <summary>
        /// Backing field for AnalyzerData; it is protected so derived masks can assign it directly.
        /// </summary>
        protected AnalyserData _analyzerData;
        private ISddDataAccess _sddDataAccess;
        private IDmsDataAccess _dmsDataAccess;
        private IEmployeeDataAccess _employeeDataAccess;
        private IPeaManager _peaManager;
        private IValidationManager _validationManager;
        private IMaskConfigurationManager _maskConfigurationManager;
        private IBenchmarkTraceService _benchmarkTraceService;
        private IMessageManager _messageManager;
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Property names collected by FirePropertyChanged while SuspendWhileRefreshingIndexData is
        /// set, each name stored once; this class only adds to the list and never raises events
        /// from it.
        /// </summary>
        protected readonly List<string> QueuedPropertyChanges = new List<string>();
        /// <summary>
        /// While true, FirePropertyChanged queues names instead of raising PropertyChanged.
        /// </summary>
        protected bool SuspendWhileRefreshingIndexData;
        /// <summary>
        /// While true, setting SelectedYearOfAssessment does not call RefreshAssignments.
        /// </summary>
        protected bool SuspendAssignmentRefresh;
        /// <summary>
        /// True only for the duration of CreateNewIndexData inside SelectDocument, and only when
        /// index data is being carried over to the new document.
        /// </summary>
        protected bool SuspendWhileCopyingIndexData;
        private ITrayDocument _document;
        /// <summary>
        /// Index data string taken as the reference state of the current document; IndexDataChanged
        /// compares the current StoreIndexData result against it.
        /// </summary>
        protected string PreviousIndexData;
        /// <summary>
        /// One XmlSerializer per instance is reused for every index data read and write, so the
        /// serializer is not built again on each call.
        /// </summary>
        private readonly XmlSerializer _indexDataSerializer = new XmlSerializer(typeof(SerializedIndexData));
        /// <summary>
        /// Reused serializer for the analyzer XML handled in DeserializeAnalyserData.
        /// </summary>
        private readonly XmlSerializer _analyzerDataSerializer = new XmlSerializer(typeof(AnalyserData));
        private ISaperionAccessController _saperionAccessController;
        private IDocTrayViewerManager _docTrayViewerManager;
        private IDocTrayPlugInComponentManager _docTrayPlugInComponentManager;
        /// <summary>
        /// Parsed electronic-invoice result of the current document, or null when none applies;
        /// SelectDocument sets it before CreateNewIndexData so that code running during the reset
        /// already sees the new value.
        /// </summary>
        private OperationResult _zugferdResult;

        /// <summary>
        /// Default items of an empty mask. IndexDataComparer drops every current item equal to one
        /// of these before comparing, and it reads this field without a null check, so it must be
        /// set before IndexDataChanged is read.
        /// </summary>
        protected SerializedIndexData BaselineIndexData;
        /// <summary>
        /// Rebuilt on every StoreIndexData call; SelectDocument traces its keys right after
        /// storing.
        /// </summary>
        protected SerializedIndexData StoredIndexData;
        /// <summary>
        /// Carry-over buffer holding the previous document's raw index data XML during one
        /// SelectDocument call; ClearFields and each SelectDocument start empty it.
        /// </summary>
        private string _copiedIndexData;

        private IList<IBereich> _bereich;
        private BindingList<IOrdner> _ordner;
        private string _topic;
        private string _selectedBereich;
        private string _selectedOrdner;
        private BindingList<IRegister> _register;
        private string _selectedRegister;
        private IList<IMonthOfAssessment> _monthOfAssessment;
        private short? _selectedMonthOfAssessment;
        private short? _selectedYearOfAssessment;
        private DateTime? _reminderDate;
        private IList<IDocumentStatus> _documentStatus;
        private string _selectedDocumentStatus;
        private bool _showNote;
        private string _note;
        private IList<IBetreff> _topics;
        private readonly Collection<IExtender> _extenders = new Collection<IExtender>();
        /// <summary>
        /// Backing field without change notification; NoteEnabled is derived from it.
        /// </summary>
        private bool _isZugferdInvoice;

        /// <summary>
        /// Registers this presenter in the work item's Items collection, so the work item holds a
        /// reference to it from construction on.
        /// </summary>
        public PresentationBase(WorkItem workItem)
        {
            WorkItem = workItem;
            WorkItem.Items.Add(this);
        }

        /// <summary>
        /// Each service accessor resolves its service from WorkItem.Services on first use and keeps
        /// it in the field, so later calls return the same instance without another lookup.
        /// </summary>
        protected ISddDataAccess SddDataAccess =>
            _sddDataAccess ?? (_sddDataAccess = WorkItem.Services.Get<ISddDataAccess>(true));

        protected IDmsDataAccess DmsDataAccess => _dmsDataAccess ?? (_dmsDataAccess = WorkItem.Services.Get<IDmsDataAccess>(true));

        protected ISaperionAccessController SaperionAccessController
            => _saperionAccessController ?? (_saperionAccessController = WorkItem.Services.Get<ISaperionAccessController>(true));

        public IEmployeeDataAccess EmployeeDataAccess =>
            _employeeDataAccess ?? (_employeeDataAccess = WorkItem.Services.Get<IEmployeeDataAccess>(true));

        public IPeaManager PeaManager =>
            _peaManager ?? (_peaManager = WorkItem.Services.Get<IPeaManager>(true));

        protected IDocTrayPlugInComponentManager DocTrayPlugInComponentManager =>
            _docTrayPlugInComponentManager ?? (_docTrayPlugInComponentManager = WorkItem.Services.Get<IDocTrayPlugInComponentManager>(true));

        internal IValidationManager ValidationManager => _validationManager ?? (_validationManager = WorkItem.Services.Get<IValidationManager>(true));

        public IMaskConfigurationManager MaskConfigurationManager => _maskConfigurationManager ?? (_maskConfigurationManager = WorkItem.Services.Get<IMaskConfigurationManager>(true));

        public IMessageManager MessageManager => _messageManager ?? (_messageManager = WorkItem.Services.Get<IMessageManager>(true));

        protected ITypeCatalog TypeCatalog => _typeCatalog ?? (_typeCatalog = WorkItem.Services.Get<ITypeCatalog>(true));

        protected IBenchmarkTraceService BenchmarkTraceService => _benchmarkTraceService ?? (_benchmarkTraceService = WorkItem.Services.Get<IBenchmarkTraceService>(true));

        protected IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = WorkItem.Services.Get<IResourceDataManager>(true));

        protected IDocTrayViewerManager DocTrayViewerManager => _docTrayViewerManager ?? (_docTrayViewerManager = WorkItem.Services.Get<IDocTrayViewerManager>(true));

        /// <summary>
        /// Holds the parsed result that DeserializeAnalyserData, ProcessZUGFeRDResult and
        /// FireShowZUGFeRDInfo check for null to choose between the invoice path and the OCR path.
        /// </summary>
        protected OperationResult ZUGFeRDResult
        {
            get => _zugferdResult;
            set => _zugferdResult = value;
        }

        /// <summary>
        /// Parsed analyzer data of the current document; it is only stored here and not read
        /// elsewhere in this class.
        /// </summary>
        public AnalyserData AnalyzerData
        {
            get => _analyzerData;
            set => _analyzerData = value;
        }

        /// <summary>
        /// Writes a trace entry only when the reference actually changes; setting the same document
        /// again is silent.
        /// </summary>
        public ITrayDocument Document
        {
            get => _document;
            set
            {
                if (_document != value)
                {
                    _document = value;
                    Tracer.Information(Namespace.TraceCategory, "Das intern verwendete Dokument wurde auf {0} gesetzt.", _document?.Id.ToString() ?? "<null>");
                }
            }
        }

        /// <summary>
        /// The area list is loaded once through ReadBereich. Every read writes it again into
        /// RootWorkItem.State, so other parts of the work item can find the list there once any
        /// caller has touched this property.
        /// </summary>
        public virtual IList<IBereich> Bereich
        {
            get
            {
                _bereich = _bereich ?? (_bereich = ReadBereich());
                WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveAreas"] = _bereich;
                return _bereich;
            }
        }

        /// <summary>
        /// Order matters here: RefreshOrdner runs before the change notification, so bound folder
        /// and register lists already match the new area when the UI reacts. UpdateTopic runs last
        /// and sees the final folder and register values.
        /// </summary>
        public virtual string SelectedBereich
        {
            get => _selectedBereich;

            set
            {
                if (_selectedBereich == value)
                {
                    return;
                }
                _selectedBereich = value;
                RefreshOrdner();
                FirePropertyChanged(nameof(SelectedBereich));
                UpdateTopic();
            }
        }

        /// <summary>
        /// Created on first read and filled at once for the current area. The same BindingList
        /// instance is kept from then on, and RefreshOrdner only edits its contents, so existing
        /// bindings stay attached.
        /// </summary>
        public BindingList<IOrdner> Ordner
        {
            get
            {
                if (_ordner == null)
                {
                    _ordner = new BindingList<IOrdner>();
                    RefreshOrdner();
                }
                return _ordner;
            }
        }

        /// <summary>
        /// Before storing a new value the setter checks it against the loaded folder list; see the
        /// inner steps for what happens to unknown IDs.
        /// </summary>
        public virtual string SelectedOrdner
        {
            get => _selectedOrdner;

            set
            {
                // Art ComboBox-Behandlung: Bei Wechsel des Parent-Wertes muss auch der jeweils übergeordnete
                // Wert im Entity-Objekt per Datenbindung angepasst werden (z. B. IRegister.Ordner.ID = IOrdner.ID).
                // Ansonsten stimmt dieser nicht mehr überein und der Speichervorgang erfolgt nicht.
                // Dabei muss aber im Hintergrund das FirePropertyChanged-Event ausgelöst werden, damit zugehörige Datenbindungen
                // aktualisiert werden, das heißt auch die Anzeige des Text-Wertes innerhalb der einzelnen Combo-Boxen.
                if (_selectedOrdner != value)
                {
                    // Wenn der neu selektierte Wert nicht gefunden wird, dann ist es möglich, dass der gefundene Wert aus dem BS-DMS übernommen wurde.
                    // Der selektierten Ordner wird explizit auf null gesetzt (die Auswahl kann letzlich vom Benutzer in der UI verändert werden.
                    if (value != null && Ordner.All(r => r.ID != value))
                    {
                        // A folder ID not in the current list, for example one taken over from
                        // older index data, is turned into null rather than stored.
                        value = null;
                    }
                    // Checked again because the null coercion above can make the new value equal
                    // to the current one, for example when null is already selected; then nothing
                    // is reloaded or raised.
                    if (_selectedOrdner != value)
                    {
                        _selectedOrdner = value;
                        RefreshRegister();
                        FirePropertyChanged(nameof(SelectedOrdner));
                        UpdateTopic();
                    }
                }
            }
        }

        /// <summary>
        /// Created lazily like Ordner; the first read loads the registers for the current area and
        /// folder into a list instance that is kept for the life of the presenter.
        /// </summary>
        public BindingList<IRegister> Register
        {
            get
            {
                if (_register == null)
                {
                    _register = new BindingList<IRegister>();
                    RefreshRegister();
                }
                return _register;
            }
        }

        /// <summary>
        /// Only stores and notifies; unlike SelectedOrdner, it does not check the value against the
        /// Register list, since RefreshRegister does that after each reload.
        /// </summary>
        public virtual string SelectedRegister
        {
            get => _selectedRegister;

            set
            {
                if (_selectedRegister == value)
                {
                    return;
                }
                _selectedRegister = value;
                FirePropertyChanged(nameof(SelectedRegister));
                UpdateTopic();
            }
        }

        /// <summary>
        /// The three Read methods are virtual so a derived mask can supply the lists from another
        /// source; the base versions ask DmsDataAccess.
        /// </summary>
        protected virtual IList<IBereich> ReadBereich()
        {
            return DmsDataAccess.ReadBereich();
        }

        protected virtual IList<IOrdner> ReadOrdner(string selectedBereich)
        {
            return DmsDataAccess.ReadOrdner(selectedBereich);
        }

        /// <summary>
        /// The base version reads the SelectedBereich and SelectedOrdner properties rather than its
        /// parameters; RefreshRegister passes exactly those values, so both give the same lists
        /// there.
        /// </summary>
        protected virtual IList<IRegister> ReadRegister(string selectedBereich, string selectedOrdner)
        {
            return DmsDataAccess.ReadRegister(SelectedBereich, SelectedOrdner);
        }

        /// <summary>
        /// Merges the freshly read registers into the existing bound list instead of replacing it.
        /// Entries no longer present are removed, new ones are appended, and entries that stay keep
        /// their object instance and position. Example: existing A,B,C and new B,C,D give B,C,D,
        /// with B and C keeping their objects. A duplicate ID in either list aborts through
        /// ThrowExceptionWithMessagId.
        /// </summary>
        private void RefreshRegister()
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            {
                // Reads for the current selection, which the caller has already updated.
                var newRegister = ReadRegister(SelectedBereich, SelectedOrdner);
                // List change events are switched off while entries are removed and added one by
                // one; ResetBindings at the end sends a single refresh to bound controls.
                Register.RaiseListChangedEvents = false;
                // Entfernt alle Register, die im neuen Bestand nicht vorhanden sind
                var filteredEntryHash = new Hashtable();
                // First pass indexes the new entries by ID; the same ID appearing twice in the
                // source data is an error with message DKO10052.
                foreach(var newEntry in newRegister)
                {
                    string filteredEntryId = newEntry.ID;
                    if(!filteredEntryHash.ContainsKey(filteredEntryId))
                    {
                        filteredEntryHash.Add(newEntry.ID, newEntry);
                    }
                    else
                    {
                        // Throws, so the merge stops here and the list stays as it was before this
                        // call.
                        ThrowExceptionWithMessagId("DKO10052", filteredEntryId, newEntry.Description);
                    }
                }
                // ToList takes a snapshot first, because removing from the BindingList while the
                // Where query is still enumerating it would invalidate that enumeration.
                foreach (var existingItem in Register.Where(existingItem => !filteredEntryHash.ContainsKey(existingItem.ID)).ToList())
                {
                    Register.Remove(existingItem);
                }
                // The hash is reused for the second pass, which now indexes the entries that
                // remain in the bound list.
                filteredEntryHash.Clear();
                // Fügt alle neuen, eindeutigen Einträge der bestehenden Liste hinzu
                foreach (var existingItem in Register)
                {
                    // A repeated ID among the remaining entries fails with the same DKO10052
                    // message.
                    string entryId = existingItem.ID;
                    if (!filteredEntryHash.ContainsKey(entryId))
                    {
                        filteredEntryHash.Add(existingItem.ID, existingItem);
                    }
                    else
                    {
                        ThrowExceptionWithMessagId("DKO10052", entryId, existingItem.Description);
                    }
                }
                // Only new entries whose IDs are not already in the list are appended, so entries
                // that remain are never duplicated.
                foreach (var newEntry in newRegister.Where(newEntry => !filteredEntryHash.ContainsKey(newEntry.ID)))
                {
                    Register.Add(newEntry);
                }

                // Verhalten wie in der Presentation
                if (SelectedOrdner == null)
                    SelectedRegister = null;
                else
                {
                    // Selektierten ChildNode prüfen
                    if (_selectedRegister != null)
                    {
                        // With a folder selected, a selected register that vanished from the
                        // reloaded list is cleared; without a folder the register is always
                        // cleared.
                        if (Register.All(r => r.ID != _selectedRegister))
                        {
                            SelectedRegister = null;
                        }
                    }
                }
                // Events are switched back on only after the selection has been fixed, so bound
                // controls refresh once against a consistent list and selection.
                Register.RaiseListChangedEvents = true;
                Register.ResetBindings();
                // Publishes the same list instance to the root work item state on every refresh.
                WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveRegisters"] = Register;
            }
        }

        public string Topic
        {
            get => _topic;
            set
            {
                if (_topic != value)
                {
                    _topic = value;
                    FirePropertyChanged(nameof(Topic));
                }
            }
        }

        /// <summary>
        /// An electronic invoice makes the note read-only in the mask; IsZugferdInvoice raises no
        /// PropertyChanged of its own.
        /// </summary>
        public bool NoteEnabled =>
            !IsZugferdInvoice;

        /// <summary>
        /// Subject list loaded once on first read and cached.
        /// </summary>
        public IList<IBetreff> Topics =>
            _topics ?? (_topics = DmsDataAccess.ReadBetreff());

        /// <summary>
        /// Two-digit years are expanded before the value is compared and stored. A typed year of 0
        /// to 80 gets 2000 added and 81 to 99 gets 1900 added; all other values, including
        /// negatives and four-digit years, pass through unchanged. Example: 25 becomes 2025, 95
        /// becomes 1995, 2024 stays 2024.
        /// </summary>
        public short? SelectedYearOfAssessment
        {
            get => _selectedYearOfAssessment;
            set
            {
                using (Tracer.TraceMethod(Namespace.TraceCategory, value))
                {
                    // The first rule yields 2000 to 2080, which the second range check below can
                    // no longer match, so at most one adjustment applies.
                    if (value != null && value >= 0 && value <= 80)
                    {
                        value += 2000;
                    }
                    if (value != null && value > 80 && value <= 99)
                    {
                        value += 1900;
                    }

                    // Compared after expansion, so typing 24 while 2024 is stored raises nothing.
                    if (_selectedYearOfAssessment == value)
                    {
                        return;
                    }

                    _selectedYearOfAssessment = value;
                    FirePropertyChanged(nameof(SelectedYearOfAssessment));
                    // RefreshAssignments is an empty hook in this class; SuspendAssignmentRefresh
                    // lets callers set the year without triggering it.
                    if (!SuspendAssignmentRefresh)
                    {
                        RefreshAssignments(false);
                    }

                    UpdateTopic();
                }
            }
        }

        /// <summary>
        /// Month list loaded once from the PFB data access service and cached; the trace records
        /// the returned list.
        /// </summary>
        public IList<IMonthOfAssessment> MonthOfAssessment
        {
            get
            {
                using (var trace = Tracer.TraceMethod(Namespace.TraceCategory))
                {
                    var monthOfAssessment =
                        _monthOfAssessment ??
                        (_monthOfAssessment = WorkItem.Services.Get<Data.Pfb.IPfbDataAccess>(true).ReadMonthOfAssessment());
                    Tracer.SetMethodReturnValue(trace, monthOfAssessment);
                    return monthOfAssessment;
                }
            }
        }

        /// <summary>
        /// Method trace in the masks' trace category with the calling member's arguments;
        /// TraceReturnValue records the value it returns in the innermost open method trace.
        /// </summary>
        protected IMethodTrace TraceMethod(params object[] args)
        {
            return Tracer.TraceMethod(Namespace.TraceCategory, this, args);
        }

        protected void TraceReturnValue(object returnValue)
        {
            Tracer.SetMethodReturnValue(returnValue);
        }

        /// <summary>
        /// Month, reminder date and document status share the same pattern: store only on change,
        /// notify, then let UpdateTopic react.
        /// </summary>
        public short? SelectedMonthOfAssessment
        {
            get => _selectedMonthOfAssessment;
            set
            {
                if (_selectedMonthOfAssessment == value)
                {
                    return;
                }
                _selectedMonthOfAssessment = value;
                FirePropertyChanged(nameof(SelectedMonthOfAssessment));
                UpdateTopic();
            }
        }

        public DateTime? ReminderDate
        {
            get => _reminderDate;
            set
            {
                if (_reminderDate == value)
                {
                    return;
                }
                _reminderDate = value;
                FirePropertyChanged(nameof(ReminderDate));
                UpdateTopic();
            }
        }

        /// <summary>
        /// Status list loaded once and cached; CreateNewIndexData looks up its default entry here.
        /// </summary>
        public virtual IList<IDocumentStatus> DocumentStatus =>
            _documentStatus ?? (_documentStatus = DmsDataAccess.ReadDocumentStatus());

        public virtual string SelectedDocumentStatus
        {
            get => _selectedDocumentStatus;
            set
            {
                if (_selectedDocumentStatus == value)
                {
                    return;
                }
                _selectedDocumentStatus = value;
                FirePropertyChanged(nameof(SelectedDocumentStatus));
                UpdateTopic();
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when the flag actually flips.
        /// </summary>
        public bool ShowNote
        {
            get => _showNote;
            set
            {
                if (_showNote != value)
                {
                    _showNote = value;
                    FirePropertyChanged(nameof(ShowNote));
                }
            }
        }

        public string Note
        {
            get => _note;
            set
            {
                if (_note != value)
                {
                    _note = value;
                    FirePropertyChanged(nameof(Note));
                }
            }
        }

        /// <summary>
        /// Plain flag set by ProcessZUGFeRDResult and reset by CreateNewIndexData; StoreIndexData
        /// writes it into the index data.
        /// </summary>
        public bool IsZugferdInvoice
        {
            get => _isZugferdInvoice;
            set => _isZugferdInvoice = value;
        }

        /// <summary>
        /// Set only by ProcessZUGFeRDResult, to "ZUGFeRD-Daten" or "XRechnung-Daten"; it keeps its
        /// last value when a later document has no invoice result.
        /// </summary>
        public string ZugferdInvoiceCaption { get; private set; }

        protected string ZugferdResultType { get; set; }

        protected string ZugferdResultText { get; set; }

        /// <summary>
        /// Amount, number and date come from SetIndexDataWithZUGFeRDInfo and are cleared by
        /// CreateNewIndexData; the amount is written to index data only when it has a value.
        /// </summary>
        public decimal? ZugferdInvoiceAmount { get; set; }

        public string ZugferdInvoiceNumber { get; set; }

        public DateTime? ZugferdInvoiceDate { get; set; }

        /// <summary>
        /// Derived from Document; SelectDocument raises its change notification explicitly at the
        /// end of each switch.
        /// </summary>
        public bool DocumentSelected => Document != null;

        public event PropertyChangedEventHandler PropertyChanged;

        // Mono's currency manager reads the bindings through a BindingSource again on a change of its item only while
        // it edits the item, which it does for an IEditableObject only (.NET reads them again for any item): the masks
        // take part with nothing to begin, commit or roll back.
        void IEditableObject.BeginEdit() { }

        void IEditableObject.EndEdit() { }

        void IEditableObject.CancelEdit() { }

        /// <summary>
        /// The central notification point for every setter in this class. While
        /// SuspendWhileRefreshingIndexData is set, names go into QueuedPropertyChanges instead, so
        /// bulk loading does not flood the view; otherwise the event is raised inside a trace
        /// scope.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, propertyName))
            {
                if (!SuspendWhileRefreshingIndexData)
                {
                    using (new TraceScope(Interface.CommonComponent.WorkflowModule.HandleNewDocument, $"PropertyChanged: {propertyName}"))
                    {
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
                else
                {
                    // Duplicates are skipped, so a property changed five times during a suspended
                    // refresh is queued once.
                    if (!QueuedPropertyChanges.Contains(propertyName))
                    {
                        QueuedPropertyChanges.Add(propertyName);
                    }
                }
            }
        }

        /// <summary>
        /// The same extender instance is added only once, so it is never subscribed to
        /// PropertyChanged twice.
        /// </summary>
        public void AddExtender(IExtender extender)
        {
            if (!_extenders.Contains(extender))
            {
                _extenders.Add(extender);
                Tracer.Information(Namespace.TraceCategory, "Neuer Extender hinzugefügt: {0}", extender.ToString());
                // Only extenders that implement INotifyPropertyChanged are subscribed;
                // RemoveExtender undoes exactly this subscription.
                if (extender is INotifyPropertyChanged notifyingExtender)
                {
                    notifyingExtender.PropertyChanged += ExtenderPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only "Visible" changes from presentation extenders are forwarded, and they are raised
        /// under the extender's Key as the property name, so the view can bind a control's
        /// visibility to that key. Other property changes are ignored.
        /// </summary>
        protected virtual void ExtenderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Visible")
            {
                // wenn das "Visible" PropertyChanged eines Extenders eintritt, soll dieses Event an den View weitergeleitet werden.
                if (sender is IIndexMaskPresentationExtender presentationExtender)
                {
                    FirePropertyChanged(presentationExtender.Key);
                }
            }
        }

        /// <summary>
        /// Unsubscribes before removing, so a removed extender can no longer reach
        /// ExtenderPropertyChanged.
        /// </summary>
        public void RemoveExtender(IExtender extender)
        {
            if (_extenders.Contains(extender))
            {
                if (extender is INotifyPropertyChanged notifyingExtender)
                {
                    notifyingExtender.PropertyChanged -= ExtenderPropertyChanged;
                }
                _extenders.Remove(extender);
            }
        }

        /// <summary>
        /// Works on a copy from ToList because RemoveExtender changes _extenders while the loop is
        /// still running.
        /// </summary>
        public void RemoveAllExtenders()
        {
            foreach (IExtender extender in _extenders.ToList())
            {
                RemoveExtender(extender);
            }
        }

        /// <summary>
        /// Returns a lazy query, so IsActive is read each time the result is enumerated, not when
        /// this method is called.
        /// </summary>
        public IEnumerable<TExtender> GetActiveExtenders<TExtender>()
            where TExtender : class, IExtender
        {
            return _extenders.Where(extender => extender is TExtender && extender.IsActive).Select(extender => extender as TExtender);
        }

        public ICollection<IExtender> Extenders => _extenders;

        /// <summary>
        /// Switching documents happens in fixed steps: extenders are told before the switch; the
        /// previous document's index data is saved if it changed and, when copyIndexData is set,
        /// buffered for carry-over; the new document becomes current and its invoice result is
        /// read; the buffered data is placed on it; the mask is reset through CreateNewIndexData;
        /// and extenders are told after the switch. Passing null saves nothing for the previous
        /// document and only clears the mask.
        /// </summary>
        public void SelectDocument(ITrayDocument selectedDocument, bool copyIndexData)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, selectedDocument))
            {
                using (BenchmarkTraceService.TraceScope("PlugIn: Select document"))
                using (var selectDocumentScope = new TraceScope(Interface.CommonComponent.WorkflowModule.SelectDocument, "Dokumentwechsel durchführen"))
                {
                    // The buffer is cleared at the start, so data never leaks from an earlier
                    // switch into this one.
                    _copiedIndexData = string.Empty;

                    // Extenders see the old Document here, because the Document property is not
                    // replaced until later.
                    FireOnBeforeNewDocumentSelected();

                    if (selectedDocument != null)
                    {
                        using (var previousDocumentScope = new TraceScope(Interface.CommonComponent.WorkflowModule.HandlePreviousDocument, "Dokumentwechsel: Vorgängerdokument verarbeiten"))
                        {
                            // neues Dokument selektiert, Verarbeitung des bisherigen Dokuments
                            if (Document != null)
                            {
                                // The previous document is handled only when one was selected; on
                                // the first selection this whole step is skipped.
                                Tracer.Information(Namespace.TraceCategory, "***********************************************");
                                Tracer.Information(Namespace.TraceCategory, "Aktuelles Dokument {0} wird behandelt", Document.Id);
                                Tracer.Information(Namespace.TraceCategory, "***********************************************");

                                // Wurden die Indexdaten für das vorhergegangene Dokument geändert?
                                if (IndexDataChanged)
                                {
                                    Tracer.Information(Namespace.TraceCategory, "Indexdaten haben sich geändert und werden nun am Dokumentenkorb gespeichert.");
                                    // For a document inside a container the data is stored on the
                                    // container, so all documents of the container share one index
                                    // data string. StoreIndexData is called again here and also
                                    // rebuilds StoredIndexData, which the loop below then traces.
                                    if (Document.Container != null)
                                    {
                                        Document.Container.IndexData = StoreIndexData();
                                    }
                                    else
                                    {
                                        Document.IndexData = StoreIndexData();
                                    }
                                    // Trace only: lists the keys that were just written.
                                    foreach (IndexDataItem storedIndexDataItem in StoredIndexData.IndexDataItems)
                                    {
                                        Tracer.Information(Namespace.TraceCategory, "Indexfeld: {0}", storedIndexDataItem.Key);
                                    }
                                }
                                else
                                {
                                    Tracer.Information(Namespace.TraceCategory, "Indexdaten haben sich nicht geändert -> Speichern des vorherigen Dokuments nicht erforderlich");
                                }

                                // falls die Daten kopiert werden sollen, schiebe diese in den globalen Container
                                if (copyIndexData)
                                {
                                    // The container's data is preferred when it is non-empty;
                                    // otherwise the document's own string is buffered, which may
                                    // itself be null or empty.
                                    if ((Document.Container != null) && !string.IsNullOrEmpty(Document.Container.IndexData))
                                    {
                                        _copiedIndexData = Document.Container.IndexData;
                                    }
                                    else
                                    {
                                        _copiedIndexData = Document.IndexData;
                                    }
                                }
                            }
                            previousDocumentScope.Done();
                        }
                        using (var newDocumentScope = new TraceScope(Interface.CommonComponent.WorkflowModule.HandleNewDocument, "Dokumentwechsel: Neues Dokument verarbeiten"))
                        {
                            // neues Dokument verarbeiten
                            Document = selectedDocument;
                            // From here on, Document refers to the new document.
                            Tracer.Information(Namespace.TraceCategory, "***********************************************");
                            Tracer.Information(Namespace.TraceCategory, "Neu selektiertes Dokument {0} wird behandelt", Document != null ? Document.Id.ToString() : "<null>");
                            Tracer.Information(Namespace.TraceCategory, "***********************************************");

                            // Must happen before the carry-over check below and before
                            // CreateNewIndexData, since both depend on whether an invoice result
                            // exists.
                            ZUGFeRDResult = GetZUGFeRDResult(Document);

                            // Neue Indexdaten erstellen
                            // sind noch Indexdaten im Kopierbuffer, dann diese auch initial am Document setzen - diese werden später von
                            // CreateNewIndexData angewendet
                            // NICHT kopieren, wenn Fehler im Dokument vorhanden sind!
                            if ((ZUGFeRDResult == null) && copyIndexData && !string.IsNullOrEmpty(_copiedIndexData))
                            {
                                // Carry-over happens only for documents without an invoice result
                                // and only when something was buffered. AdjustCopiedIndexData
                                // gives BeforeCopyIndexData subscribers a chance to edit the
                                // values first.
                                _copiedIndexData = AdjustCopiedIndexData(_copiedIndexData, selectedDocument.AnalyzerData);
                                // Buffered data never overwrites existing data: it goes onto the
                                // container only if the container has none yet, and onto the
                                // document only if the document has no container and no data of
                                // its own.
                                if ((Document.Container != null) && string.IsNullOrEmpty(Document.Container.IndexData))
                                {
                                    Tracer.Information(Namespace.TraceCategory, "Felder des vorhergehenden Dokuments werden zum Schleppen vorgesehen.");
                                    Document.Container.IndexData = _copiedIndexData;
                                }
                                else if (selectedDocument.Container == null && string.IsNullOrEmpty(Document.IndexData) && Document != null)
                                {
                                    Tracer.Information(Namespace.TraceCategory, "Felder des vorhergehenden Dokuments werden zum Schleppen vorgesehen.");
                                    Document.IndexData = _copiedIndexData;
                                }
                            }

                            // The flag is true only while CreateNewIndexData runs, so overrides
                            // can tell a reset with carried-over data from a plain reset; it is
                            // cleared right after.
                            SuspendWhileCopyingIndexData = copyIndexData;
                            // withRestore is true for a real document; the base implementation
                            // ignores the argument and always resets the fields.
                            CreateNewIndexData(true);
                            SuspendWhileCopyingIndexData = false;
                            newDocumentScope.Done();
                        }
                    }
                    else
                    {
                        // Geleertes Dokument selektiert. Verarbeitung des bisherigen Dokuments
                        Tracer.Information(Namespace.TraceCategory, "***********************************************");
                        Tracer.Information(Namespace.TraceCategory, "Leeres Dokument wird selektiert");
                        Tracer.Information(Namespace.TraceCategory, "***********************************************");

                        // Clearing the result first keeps the previous document's invoice data
                        // from reaching the reset of an empty mask.
                        ZUGFeRDResult = null;

                        Document = null;
                        // With a null selection the previous document is neither saved nor
                        // buffered; only the mask is reset.
                        CreateNewIndexData(false);
                    }
                    // Extenders are told after the mask has been reset, and DocumentSelected is
                    // raised last so the view updates when all state is in place.
                    FireOnAfterNewDocumentSelected();
                    FirePropertyChanged(nameof(DocumentSelected));
                    selectDocumentScope.Done();
                }
            }
        }

        /// <summary>
        /// Tells each active automation extender which document is about to be left; an extender
        /// cannot stop the switch.
        /// </summary>
        private void FireOnBeforeNewDocumentSelected()
        {
            var extenders = GetActiveExtenders<IIndexMaskAutomationExtender>();
            if (extenders == null)
            {
                return;
            }

            // The lazy query from GetActiveExtenders is not an IList, so it is copied into a list
            // here; this evaluates IsActive once for the whole loop.
            var extenderList = extenders as IList<IIndexMaskAutomationExtender> ?? extenders.ToList();
            if (extenderList.Count < 1)
            {
                return;
            }

            foreach (var extender in extenderList)
            {
                // Guid.Empty is passed both when no document is selected and when the current
                // document has no Guid.
                Guid documentGuid = Guid.Empty; // means that we do not have a valid guid yet
                if (Document != null)
                {
                    if (Document.Guid != null)
                    {
                        documentGuid = (Guid)Document.Guid;
                    }
                }

                extender.OnBeforeNewDocumentSelected(documentGuid, Document);
            }
        }

        /// <summary>
        /// Same pattern as FireOnBeforeNewDocumentSelected, but it runs after the switch, so
        /// Document is already the new one, or null.
        /// </summary>
        private void FireOnAfterNewDocumentSelected()
        {
            var extenders = GetActiveExtenders<IIndexMaskAutomationExtender>();
            if (extenders == null)
            {
                return;
            }

            var extenderList = extenders as IList<IIndexMaskAutomationExtender> ?? extenders.ToList();
            if (extenderList.Count < 1)
            {
                return;
            }

            foreach (var extender in extenderList)
            {
                Guid documentGuid = Guid.Empty; // means that we do not have a valid guid yet
                if (Document != null)
                {
                    if (Document.Guid != null)
                    {
                        documentGuid = (Guid) Document.Guid;
                    }
                }

                extender.OnAfterNewDocumentSelected(documentGuid, Document);
            }
        }

        /// <summary>
        /// Runs only when BeforeCopyIndexData has subscribers. The XML is turned into a key/value
        /// dictionary, subscribers may change or add entries in place, and the dictionary is
        /// serialized back to XML. Without subscribers, or when the XML cannot be parsed, the input
        /// string is returned unchanged. The analyzer data argument is not used by this base
        /// version.
        /// </summary>
        protected virtual string AdjustCopiedIndexData(string completeIndexData, string analyzerDataOfSelectedDoc)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            {
                // Copying the delegate to a local means the null check and the call use the same
                // set of subscribers.
                var handler = BeforeCopyIndexData;
                if (handler != null)
                {
                    // DeserializeIndexData returns null for an empty string and for parse errors
                    // that are not system exceptions.
                    var indexData = DeserializeIndexData(completeIndexData);
                    if (indexData != null)
                    {
                        var data = new Dictionary<string, string>();
                        foreach (var x in indexData.IndexDataItems)
                        {
                            // Dictionary.Add throws on a repeated key, so index data with the same
                            // key twice fails here instead of being merged.
                            data.Add(x.Key, x.Value);
                        }
                        handler(this, new DataEventArgs<IDictionary<string, string>>(data));

                        // The result is rebuilt only from the dictionary, so the output keeps
                        // exactly the keys left there after the handlers ran.
                        completeIndexData = GetSerializedIndexDataFromDictionary(data);
                    }
                    else
                    {
                        Tracer.Error(Namespace.TraceCategory, "PresentationBase::AdjustCopiedIndexData canceled: DeserializeIndexData liefert Null!");
                    }
                }
                return completeIndexData;
            }
        }

        /// <summary>
        /// Turns a flat dictionary back into the XML form of SerializedIndexData; each pair becomes
        /// one IndexDataItem.
        /// </summary>
        public string GetSerializedIndexDataFromDictionary(Dictionary<string,string> dictionary)
        {
            var indexData = new SerializedIndexData
                {
                    IndexDataItems = new List<IndexDataItem>()
                };
            foreach (var x in dictionary)
            {
                indexData.IndexDataItems.Add(new IndexDataItem(x.Key,x.Value));
            }

            return SerializeIndexData(indexData);
        }

        /// <summary>
        /// Clears the stored data on the container, if there is one, or else on the document. It
        /// then empties the carry-over buffer and resets the mask, so the next switch has nothing
        /// to carry over from this document.
        /// </summary>
        public void ClearFields()
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            {
                // laufende Maske löschen
                if (Document != null)
                {
                    if (Document.Container != null)
                    {
                        Document.Container.IndexData = null;
                    }
                    else
                    {
                        Document.IndexData = null;
                    }
                }
                // gepufferte Daten vom vorherigen Dokumente ebenfalls löschen, sofern vorhanden
                _copiedIndexData = string.Empty;
                // false because this is a clear, not a switch to a new document.
                CreateNewIndexData(false);
            }
        }

        /// <summary>
        /// Reading this property has side effects: StoreIndexData runs and rebuilds StoredIndexData
        /// before the comparison.
        /// </summary>
        public bool IndexDataChanged
        {
            get
            {
                Tracer.Information(Namespace.TraceCategory, "Vergleich der aktuellen Indexdaten mit den ursprünglichen Indexdaten (direkt nach Selektion)");
                // The mask's current string is passed as the new data and PreviousIndexData as the
                // old data.
                return IndexDataComparer(StoreIndexData(), PreviousIndexData);
            }
        }

        /// <summary>
        /// Decides whether the mask holds real edits. Empty on both sides means unchanged, and
        /// empty on exactly one side means changed. Otherwise both strings are parsed, every mask
        /// item equal to a baseline default is dropped, and each remaining item is compared with
        /// the old item of the same key; the first difference ends the loop with true. Parse errors
        /// are not caught here.
        /// </summary>
        private bool IndexDataComparer(string newIndexData, string oldIndexData)
        {
            using (var trace = Tracer.TraceMethod(Namespace.TraceCategory))
            {
                // den vorher ermittelten Index-Datenstring nun deserialisieren, um die einzelnen Werte sukzessive mit der gespeicherten
                // neuen XML-IndexDaten vergleichen zu können
                if (string.IsNullOrEmpty(newIndexData) && string.IsNullOrEmpty(oldIndexData))
                {
                    // Both strings empty means no change.
                    Tracer.SetMethodReturnValue(trace, false);
                    return false;
                }

                // One side empty and the other not counts as a change, in both directions.
                if (!string.IsNullOrEmpty(newIndexData) && string.IsNullOrEmpty(oldIndexData))
                {
                    Tracer.SetMethodReturnValue(trace, true);
                    return true;
                }

                if (string.IsNullOrEmpty(newIndexData) && !string.IsNullOrEmpty(oldIndexData))
                {
                    Tracer.SetMethodReturnValue(trace, true);
                    return true;
                }

                // Both strings are non-empty here, so both are parsed; malformed XML throws out of
                // this method.
                SerializedIndexData serializedMaskIndexData;
                using (StringReader stream = new StringReader(newIndexData))
                {
                    serializedMaskIndexData = (SerializedIndexData)_indexDataSerializer.Deserialize(stream);
                }
                SerializedIndexData serializedDocumentIndexData;
                using (StringReader stream = new StringReader(oldIndexData))
                {
                    serializedDocumentIndexData = (SerializedIndexData)_indexDataSerializer.Deserialize(stream);
                }

                // Record mode is decided from the baseline items, not from the mask or the stored
                // data.
                bool indexDataHasBeenChanged = false;
                bool recordMode = false;

                // Relies on BaselineIndexData having been set; the items are removed from the
                // parsed mask copy only, not from the baseline.
                foreach (IndexDataItem indexDataItem in BaselineIndexData.IndexDataItems)
                {
                    // Record mode is on when the baseline holds IndexMask.DataType with the value
                    // RECORD, ignoring case.
                    if (indexDataItem.Key == "IndexMask.DataType" && string.Compare(indexDataItem.Value, "RECORD", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        recordMode = true;
                    }

                    // entferne die Datensätze am deserialisierten IndexData-Objekt, die mit denen aus den Basis-Indexdaten
                    // übereinstimmen, d. h. beim ersten Anlauf sind das all diejenigen, für die es keine Texteingabe gibt.
                    // Dadurch wird verhindert, dass ein Save ausgelöst wird, wenn nur defaultmäßige Daten beim Dokumentenwechsel
                    // festgestellt werden.
                    if (serializedMaskIndexData.IndexDataItems.Contains(indexDataItem))
                    {
                        // Removal uses IndexDataItem's equality; after this loop only items that
                        // differ from the defaults are left for comparison.
                        serializedMaskIndexData.IndexDataItems.Remove(indexDataItem);
                        Tracer.Verbose(Namespace.TraceCategory, "serializedMaskIndexData.IndexDataItems.Remove: Key: {0} Value: {1}", indexDataItem.Key, indexDataItem.Value ?? "<null>");
                    }
                }
                // Items present in the old data but missing from the mask are not visited, so only
                // the mask's remaining items can report a change.
                foreach (IndexDataItem indexDataItem in serializedMaskIndexData.IndexDataItems)
                {
                    // A key with no counterpart in the old data gives null, which then counts as a
                    // difference.
                    IndexDataItem documentIndexDataItem = serializedDocumentIndexData.IndexDataItems.FirstOrDefault(i => i.Key == indexDataItem.Key);
                    if (!indexDataItem.Equals(documentIndexDataItem))
                    {
                        // Outside record mode any difference is a change; in record mode only the
                        // area key gets the exception below.
                        if (!recordMode)
                        {
                            indexDataHasBeenChanged = true;
                            IndexDataComparerTraceChangedOldAndNewValue(indexDataItem, documentIndexDataItem);
                            break;
                        }

                        // ein paar Sonderfälle wegen Bereich und Jahr
                        if (indexDataItem.Key == "IndexMask.Area")
                        { 
                            // RECORD - Modus bedeutet das nur das alte DMS-System benutzt wird und nur Bereich und Jahr außerhalb gemanaged werden
                            // 1 = Steuerakte, DocIndexer schreibt beim Analysieren aber in die IndexData
                            // 33 = AS-Akte, DocIndexer schreibt beim Analysieren aber in die IndexData

                            // Kunde kann die Felder löschen und es bleibt dann leer, also soll keine Änderung getriggert werden
                            if ( (documentIndexDataItem != null && string.IsNullOrEmpty(documentIndexDataItem.Value) && 
                                (string.Compare(indexDataItem.Value, "1", StringComparison.OrdinalIgnoreCase) == 0 || 
                                string.Compare(indexDataItem.Value, "33", StringComparison.OrdinalIgnoreCase) == 0)))
                            { // do nothing
                            }
                            else
                            {
                                // In record mode, an area of "1" or "33" where the old area is
                                // empty is not a change; any other area difference is. Example:
                                // old "" and new "33" gives no change, old "" and new "5" gives a
                                // change.
                                indexDataHasBeenChanged = true;
                                IndexDataComparerTraceChangedOldAndNewValue(indexDataItem, documentIndexDataItem);
                                break;
                            }
                        }
                        else
                        {
                            indexDataHasBeenChanged = true;
                            IndexDataComparerTraceChangedOldAndNewValue(indexDataItem, documentIndexDataItem);
                            break;
                        }
                    }
                }

                Tracer.SetMethodReturnValue(trace, indexDataHasBeenChanged);
                return indexDataHasBeenChanged;
            }
        }

        /// <summary>
        /// Trace helper for the first differing item; either argument may be null.
        /// </summary>
        private static void IndexDataComparerTraceChangedOldAndNewValue(IndexDataItem indexDataItem, IndexDataItem documentIndexDataItem)
        {
            // Returns early so the format arguments are not built when verbose tracing is off.
            if (!Tracer.IsTracingEnabled() || !Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory)) { return; }

            Tracer.Verbose(Namespace.TraceCategory, "IndexDataComparer: First changed Property: Key: {0} New Value: {1} Old Value: {2}",
                indexDataItem != null ? indexDataItem.Key : "<null>",
                indexDataItem != null && indexDataItem.Value != null ? indexDataItem.Value : "<null>",
                documentIndexDataItem != null && documentIndexDataItem.Value != null ? documentIndexDataItem.Value : "<null>");
        }
        
        /// <summary>
        /// Same two-pass merge as RefreshRegister, using message DKO10051 for duplicate folder IDs.
        /// After the merge the selection is checked, the list is published, and RefreshRegister
        /// runs, so an area change always reloads the registers as well.
        /// </summary>
        private void RefreshOrdner()
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            {
                // Reads for the area that has just been set by the caller.
                var newOrdner = ReadOrdner(SelectedBereich);
                Ordner.RaiseListChangedEvents = false;
                // Entfernt alle Ordner, die im neuen Bestand nicht vorhanden sind
                var filteredEntryHash = new Hashtable();
                foreach(var newEntry in newOrdner)
                {
                    string filteredEntryId = newEntry.ID;
                    if(!filteredEntryHash.ContainsKey(filteredEntryId))
                    {
                        filteredEntryHash.Add(newEntry.ID, newEntry);
                    }
                    else
                    {
                        ThrowExceptionWithMessagId("DKO10051", filteredEntryId, newEntry.Description);
                    }
                }
                // Snapshot with ToList so removal does not disturb the query that is still
                // enumerating the list.
                foreach (var existingItem in (Ordner.Where(existingItem => !filteredEntryHash.ContainsKey(existingItem.ID))).ToList())
                {
                    Ordner.Remove(existingItem);
                }
                filteredEntryHash.Clear();
                // Fügt alle neuen, eindeutigen Einträge der bestehenden Liste hinzu
                foreach (var existingItem in Ordner)
                {
                    string entryId = existingItem.ID;
                    if (!filteredEntryHash.ContainsKey(entryId))
                    {
                        filteredEntryHash.Add(existingItem.ID, existingItem);
                    }
                    else
                    {
                        ThrowExceptionWithMessagId("DKO10051", entryId, existingItem.Description);
                    }
                }
                // Only IDs not already in the list are appended; entries that remain keep their
                // instance.
                foreach (var newEntry in newOrdner.Where(newEntry => !filteredEntryHash.ContainsKey(newEntry.ID)))
                {
                    Ordner.Add(newEntry);
                }

                // Verhalten wie in der Presentation
                // Root- und ChildNode berücksichtigen
                if (Ordner.All(r => r.ID != _selectedOrdner) && _selectedOrdner != null || (_selectedBereich == null))
                {
                    // Because && binds tighter than ||, the folder is cleared when the selected
                    // folder vanished from the list or when no area is selected. Clearing it
                    // already runs RefreshRegister once through the SelectedOrdner setter, before
                    // the explicit call below.
                    SelectedOrdner = null;
                }
                Ordner.RaiseListChangedEvents = true;
                Ordner.ResetBindings();
                WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveFolders"] = Ordner;

                // Runs even when the folder selection did not change, because the register source
                // depends on the area as well.
                RefreshRegister();
            }
        }

        /// <summary>
        /// Always throws. The message text comes from MessageManager with id and description as
        /// parameters; when the message ID is unknown, a fixed German text is used instead. Null
        /// arguments are turned into empty strings first.
        /// </summary>
        private void ThrowExceptionWithMessagId(string messageId, string id, string description)
        {
            messageId = string.IsNullOrEmpty(messageId) ? string.Empty : messageId;
            id = string.IsNullOrEmpty(id) ? string.Empty: id;
            description = string.IsNullOrEmpty(description) ? string.Empty: description;
            string messageText;
            // The message ID is looked up by name only; unknown IDs fall through to the fixed
            // text.
            var messageObj = MessageManager.GetMessageObject(messageId);
            if(messageObj != null)
            {
                messageObj.SetTextParams(new object[] { id, description });
                messageText = messageObj.TextWithReplacedParameters;
            }
            else
            {
                // Fallback text with the id and description placed in quotes.
                messageText = string.Format("Die ID '{0}' von '{1}' exitiert mehrfach. Wenden Sie sich an den DMS-Service für die Datenkorrektur!", id, description);
            }

            Tracer.Error(Namespace.TraceCategory, messageText);
            // The exception carries the message ID together with the resolved text, and the text
            // is also written to the error trace first.
            throw new DmsDocTrayPlugInException(messageId, messageText);
        }

        /// <summary>
        /// Captures the mask fields as key/value items in StoredIndexData. The base version returns
        /// null; the returned string is what SelectDocument writes to the container or document,
        /// and what IndexDataChanged compares against PreviousIndexData.
        /// </summary>
        public virtual string StoreIndexData()
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            {
                Tracer.Information(Namespace.TraceCategory, "Indexdaten werden in XML überführt (StoreIndexData)");
                // A fresh object each call, so earlier calls never leave stale items behind.
                StoredIndexData = new SerializedIndexData
                {
                    IndexDataItems = new List<IndexDataItem>()
                };

                // A null year or month is stored as "0", formatted with the invariant culture, so
                // the text does not depend on the user's locale.
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.YearOfAssessment", SelectedYearOfAssessment.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.MonthOfAssessment", SelectedMonthOfAssessment.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Area", SelectedBereich));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Folder", SelectedOrdner));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Register", SelectedRegister));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Topic", Topic));
                // Dates go through DateTimeHelper.ToDeString, both here and for the invoice date
                // below.
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ReminderDate", DateTimeHelper.ToDeString(ReminderDate)));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentState", SelectedDocumentStatus));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ShowNote", ShowNote.ToString(CultureInfo.InvariantCulture)));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Note", string.IsNullOrEmpty(Note) ? string.Empty : Note.ToString(CultureInfo.InvariantCulture)));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.IsZugferdInvoice", IsZugferdInvoice.ToString()));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdResultType", ZugferdResultType));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdResult", ZugferdResultText));
                // The amount item exists only when an amount is known; the other invoice keys are
                // always written, with null values when empty.
                if (ZugferdInvoiceAmount != null)
                {
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceAmount", ZugferdInvoiceAmount.Value.ToString(CultureInfo.InvariantCulture)));
                }
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceNumber", ZugferdInvoiceNumber));
                StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceDate", DateTimeHelper.ToDeString(ZugferdInvoiceDate)));

                // Null return of the base version, as described above.
                return null;
            }
        }

        /// <summary>
        /// Resets every field to the state of an empty mask, running each setter so the usual
        /// cascades happen. Clearing the area reloads the folders and registers, and clearing the
        /// year calls RefreshAssignments unless that is suspended. The invoice fields are cleared
        /// without notification, and the document status defaults to the entry described "offen".
        /// The base version ignores withRestore.
        /// </summary>
        public virtual void CreateNewIndexData(bool withRestore)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory))
            using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "Leere Basis-Indexdaten erstellen"))
            {
                Tracer.Information(Namespace.TraceCategory, "Leere Indexdaten werden erzeugt (CreateNewIndexData)");
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "SelectedYearOfAssessment null"))
                {
                    // The year is cleared first, so any RefreshAssignments it triggers runs before
                    // area and folder change.
                    SelectedYearOfAssessment = null;
                }
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "SelectedMonthOfAssessment null"))
                {
                    SelectedMonthOfAssessment = null;
                }
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "SelectedBereich null"))
                {
                    // Also clears the folder and register through RefreshOrdner, so the two
                    // setters below usually find null already in place and return early.
                    SelectedBereich = null;
                }

                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "SelectedOrdner null"))
                {
                    SelectedOrdner = null;
                }

                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "SelectedRegister null"))
                {
                    SelectedRegister = null;
                }
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "ShowNote null"))
                {
                    // The note is shown by default.
                    ShowNote = true;
                }
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "Note null"))
                {
                    Note = string.Empty;
                }
                using (new TraceScope(Interface.OfficeComponent.WorkflowModule.CreateNewIndexData, "ReminderDate null"))
                {
                    ReminderDate = null;
                }

                // Set through their backing properties without notification; the view is updated
                // through ProcessZUGFeRDResult and FireShowZUGFeRDInfo instead.
                ZugferdResultType = null;
                ZugferdResultText = null;
                ZugferdInvoiceAmount = null;
                ZugferdInvoiceDate = null;
                ZugferdInvoiceNumber = null;
                IsZugferdInvoice = false;

                // The default status is found by its description; when no entry is described
                // "offen", the status becomes an empty string, not null.
                var defaultValue = DocumentStatus.FirstOrDefault(d => d.Description == "offen");
                SelectedDocumentStatus = defaultValue != null ? defaultValue.ID : string.Empty;
            }
        }

        /// <summary>
        /// Called at the end of every selection setter; the base version does nothing.
        /// </summary>
        protected virtual void UpdateTopic()
        {

        }

        // ReSharper disable once InconsistentNaming
        protected virtual void RefreshAssignments(bool hash = true)
        {
        }

        /// <summary>
        /// Returns null for a null or empty string. Other parse failures are traced and also give
        /// null, except exceptions that DocTrayExceptionHelper classes as system exceptions, which
        /// are rethrown.
        /// </summary>
        public SerializedIndexData DeserializeIndexData(string serializedIndexData)
        {
            try
            {
                // Parses with the shared SerializedIndexData serializer.
                if (!string.IsNullOrEmpty(serializedIndexData))
                {
                    SerializedIndexData indexData;
                    using (StringReader stream = new StringReader(serializedIndexData))
                    {
                        indexData = (SerializedIndexData)_indexDataSerializer.Deserialize(stream);
                    }
                    return indexData;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                // Only system-level exceptions escape; all others end in the null return below.
                if (DocTrayExceptionHelper.IsSystemException(ex))
                    throw;
            }
            return null;
        }


        /// <summary>
        /// Writes through a StringWriter, whose encoding is UTF-16, so the XML declaration in the
        /// result names utf-16.
        /// </summary>
        public string SerializeIndexData(SerializedIndexData indexData)
        {
            using (System.IO.StringWriter stream = new StringWriter())
            {
                // Uses the same serializer as DeserializeIndexData, so output from here can be
                // read back there.
                _indexDataSerializer.Serialize(stream, indexData);
                return stream.ToString();
            }
        }

        /// <summary>
        /// Deserialisiert den vom Saperion-DocIndexer gelieferten vollständigen XML-String
        /// </summary>
        protected AnalyserData DeserializeAnalyserData(string serializedAnalyserData)
        {
            // Null is returned for empty input, while an invoice result exists, for the two marker
            // values, and after a non-system parse error.
            AnalyserData analyserData = null;
            if (string.IsNullOrEmpty(serializedAnalyserData))
            {
                return analyserData;
            }

            try
            {
                // The marker strings waitforanalysis and analysiserroroccurred are not XML and are
                // skipped. An existing invoice result also skips analyzer parsing, so
                // ZUGFeRDResult must be set before this runs.
                if ((ZUGFeRDResult == null) && (serializedAnalyserData != "waitforanalysis") && (serializedAnalyserData != "analysiserroroccurred"))
                {
                    using (var deserializeScope = new TraceScope(Interface.OfficeComponent.WorkflowModule.DeserializeAnalyserData, "Analysedaten deserialisieren"))
                    {
                        using (StringReader stream = new StringReader(serializedAnalyserData))
                        {
                            analyserData = (AnalyserData)_analyzerDataSerializer.Deserialize(stream);
                        }
                        deserializeScope.Done();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                // System exceptions propagate; any other exception leaves analyserData null.
                if (DocTrayExceptionHelper.IsSystemException(ex))
                    throw;
                analyserData = null;
            }

            return analyserData;
        }

        /// <summary>
        /// Adds the invoice keys with the values of a non-invoice document to a baseline.
        /// IndexDataComparer then drops current items equal to these before comparing. A null
        /// baseline is ignored.
        /// </summary>
        protected void AddBaseLineZUGFeRDInfos(SerializedIndexData baseLineIndexdata)
        {
            if (baseLineIndexdata == null) { return; }
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.IsZugferdInvoice", "false"));
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdResultType", null));
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdResult", null));
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceAmount", null));
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceDate", null));
            baseLineIndexdata.IndexDataItems.Add(new IndexDataItem("IndexMask.ZugferdInvoiceNumber", null));
        }

        /// <summary>
        /// Returns the parsed invoice result only for .pdf or .xml documents whose ZugferdStatus is
        /// Processed, and only when the first InvoiceInfo in the results has ResultType
        /// Information. In every other case, including parse failures that are not system
        /// exceptions, it returns null.
        /// </summary>
        public OperationResult GetZUGFeRDResult(ITrayDocument currentDocument)
        {
            using (var zugferdScope = new TraceScope(Interface.CommonComponent.WorkflowModule.HandleZUGFeRD, "Dokumentwechsel: ZUGFeRD-Aufruf für neues Dokument"))
            {
                OperationResult returnValue = null;
                // The extension test ignores case, so ".PDF" and ".Xml" also qualify.
                if ((currentDocument != null) && IsEInvoiceExtension(currentDocument.Application) && (currentDocument.ZugferdStatus == ZugferdStatus.Processed))
                {
                    try
                    {
                        // The stored result text is read with DataContractSerializer, using the
                        // known result types listed in DeserializeFromXmlString.
                        OperationResult result = DeserializeFromXmlString<OperationResult>(currentDocument.ZugferdResult);

                        // Cast<Result> throws if an element is not a Result; the catch below turns
                        // that into a null result.
                        InvoiceInfo invoice = result.Results.Cast<Result>()
                            .Where(obj => obj is InvoiceInfo)
                            .Select(obj => obj as InvoiceInfo)
                            .FirstOrDefault();

                        // A result whose InvoiceInfo is missing or not of type Information is
                        // dropped completely, so the document is then handled like one without an
                        // invoice.
                        if ((invoice != null) && (invoice.ResultType == ResultType.Information))
                        {
                            returnValue = result;
                        }
                    }
                    catch (Exception ex)
                    {
                        Tracer.Error(Namespace.TraceCategory, ex);
                        if (DocTrayExceptionHelper.IsSystemException(ex))
                            throw;
                        returnValue = null;
                    }
                }
                zugferdScope.Done();
                return returnValue;
            }
        }

        private bool IsZugFerdExtension(string application)
        {
            return string.Compare(application, ".pdf", StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// Case-insensitive, exact comparison with ".pdf" or ".xml"; a null application string
        /// matches neither.
        /// </summary>
        private bool IsEInvoiceExtension(string application)
        {
            return string.Compare(application, ".pdf", StringComparison.InvariantCultureIgnoreCase) == 0
                || string.Compare(application, ".xml", StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// Applies the current invoice result to the mask and the viewer. It sets the caption and
        /// result text and picks a result type. When the Invoice entry is Information, the type
        /// starts from the legal check, a test invoice forces "Warning", and the viewer and index
        /// fields are filled; otherwise the type is "Warning". Without a result, the invoice state
        /// is cleared and the viewer returns to its OCR tab. FireShowZUGFeRDInfo runs in both
        /// cases.
        /// </summary>
        protected virtual void ProcessZUGFeRDResult()
        {
            if (ZUGFeRDResult != null)
            {
                // From here on the note is disabled through NoteEnabled.
                IsZugferdInvoice = true;
                var info = ZUGFeRDResult.Results.Cast<Result>()
                            .Where(obj => obj is InvoiceInfo)
                            .Select(obj => obj as InvoiceInfo)
                            .FirstOrDefault();
                // Any invoice type other than ZUGFeRD, or a missing InvoiceInfo, gets the
                // XRechnung caption.
                ZugferdInvoiceCaption = info != null && info.XmlInvoiceType == XmlInvoiceType.ZUGFeRD ? "ZUGFeRD-Daten" : "XRechnung-Daten";
                string returnType = null;

                InvoiceInfo invoiceInfoObject = ZUGFeRDResult.Results.Cast<Result>()
                    .Where(obj => obj is InvoiceInfo)
                    .Select(obj => obj as InvoiceInfo)
                    .FirstOrDefault();
                if (invoiceInfoObject != null)
                {
                    ZugferdResultText = invoiceInfoObject.InfoText;
                }

                Invoice invoice = ZUGFeRDResult.Results.Cast<Result>()
                    .Where(obj => obj is Invoice)
                    .Select(obj => obj as Invoice)
                    .FirstOrDefault();
                if ((invoice != null) && (invoice.ResultType == ResultType.Information))
                {
                    // The order matters: the legal check sets the type first and the test invoice
                    // check may only overwrite it with "Warning". Example: check passed gives
                    // "Information", and a test invoice then turns it into "Warning".
                    DoZUGFeRDLegalCheck(ZUGFeRDResult, ref returnType);
                    DoTestInvoiceCheck(invoice, ref returnType);
                    ShowInvoiceInfoOnViewer(invoice);
                    SetIndexDataWithZUGFeRDInfo(invoice);
                }
                else
                {
                    // A missing Invoice entry or one not of type Information always yields
                    // "Warning".
                    returnType = "Warning";
                }
                ZugferdResultType = returnType;
            }
            else
            {
                // Resetting the result type and text keeps a previous document's invoice messages
                // from showing for this one.
                IsZugferdInvoice = false;
                ZugferdResultText = null;
                ZugferdResultType = null;

                // With PEA automation enabled only the status bar is hidden; otherwise the viewer
                // panels are hidden.
                DocTrayViewerManager.SetTabHeader("OCR");
                if (PeaManager.IsPeaAutomationEnabled())
                {
                    DocTrayViewerManager.HideStatusBar();
                }
                else
                {
                    DocTrayViewerManager.HidePanels();
                }
            }

            // Runs on both paths, but FireShowZUGFeRDInfo itself does nothing when no result
            // exists.
            FireShowZUGFeRDInfo();
        }

        /// <summary>
        /// Builds a one-line note text from the invoice date, gross amount and number, each part
        /// only when present. The amount is included only for EUR, with a comma as the decimal
        /// separator. Example: amount 1234.50 and number R-17 without a date give BetragBrutto
        /// "1234,50" BelegNr "R-17". A null result or an Invoice entry not of type Information
        /// yields an empty string.
        /// </summary>
        public string GetNoteByZUGFeRDInformation(OperationResult result)
        {
            if (result != null)
            {
                Invoice invoice = result.Results.Cast<Result>()
                    .Where(obj => obj is Invoice)
                    .Select(obj => obj as Invoice)
                    .FirstOrDefault();
                if ((invoice != null) && (invoice.ResultType == ResultType.Information))
                {
                    var sb = string.Empty;
                    // DateTime.MinValue marks a missing date, so only dates above it are included.
                    if (invoice.InvoiceDateFormatted > DateTime.MinValue)
                    {
                        sb += $"BelegDatum \"{invoice.InvoiceDateFormatted.ToDmsDateString()}\"";
                    }
                    if (invoice.AmountFormatted != null && invoice.AmountFormatted.Value > decimal.MinValue &&
                        invoice.AmountFormatted.Currency == "EUR")
                    {
                        // The invariant format always uses a dot, which is then replaced with a
                        // comma; there is no thousands separator, so 1234.5 becomes "1234,5".
                        var amount = invoice.AmountFormatted.Value.ToString(CultureInfo.InvariantCulture).Replace('.', ',');
                        sb += $" BetragBrutto \"{amount}\"";
                    }
                    if (!string.IsNullOrWhiteSpace(invoice.NumberFormatted))
                    {
                        var number = invoice.NumberFormatted;
                        sb += $" BelegNr \"{number}\"";
                    }
                    // Trim removes the leading space that appears when the date part is missing.
                    return sb.Trim();
                }

            }
            return string.Empty;
        }

        public virtual string IndexDataFormConfigurationKey { get; set; }

        /// <summary>
        /// Hook for derived masks to override a configured control setting; the base returns the
        /// preferred value unchanged.
        /// </summary>
        public virtual bool ConfirmConfigurationValue(string controlName, ConfiguredProperty configuredProperty, bool preferredValue)
        {
            return preferredValue;
        }

        /// <summary>
        /// Deserializes from XML.
        /// </summary>
        /// <typeparam name="T">The type of the object to deserialize.</typeparam>
        /// <param name="xmlString">The XML string.</param>
        private T DeserializeFromXmlString<T>(string xmlString)
        {
            // The result list holds objects of these types under their base Result type, so the
            // serializer must know them to read them.
            var knownTypes = new List<Type>
            {
                typeof (InvoiceInfo),
                typeof (Invoice),
                typeof (LegalCheckResult),
                typeof (Torderel.ZUGFeRD.Interface.BusinessObjects.Company),
                typeof (SuccessfulSearchCriteria)
            };
            // The serializer is built anew on every call with the target type and the known types
            // above.
            var dataContractSerializer = new DataContractSerializer(typeof(T), knownTypes);

            // DTDs are ignored and no XmlResolver is set, so the reader fetches no external
            // resources while parsing.
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };

            using (StringReader stringReader = new StringReader(xmlString))
            using (XmlReader xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
            {
                return (T)dataContractSerializer.ReadObject(xmlReader);
            }
        }

        /// <summary>
        /// Sets returnType to "Information" only when a LegalCheckResult of type Information
        /// reports CheckPassed; in every other case it sets "Warning".
        /// </summary>
        private void DoZUGFeRDLegalCheck(OperationResult result, ref string returnType)
        {
            LegalCheckResult legalCheckResult = result.Results.Cast<Result>()
                .Where(obj => obj is LegalCheckResult)
                .Select(obj => obj as LegalCheckResult)
                .FirstOrDefault();
            if ((legalCheckResult != null) && (legalCheckResult.ResultType == ResultType.Information))
            {
                // A failed check leads to "Warning", a passed one to "Information".
                returnType = !legalCheckResult.CheckPassed ? "Warning" : "Information";
            }
            else
            {
                returnType = "Warning";
            }
        }

        /// <summary>
        /// Can only downgrade returnType to "Warning", never raise it, so it must run after
        /// DoZUGFeRDLegalCheck.
        /// </summary>
        private void DoTestInvoiceCheck(Invoice invoice, ref string returnType)
        {
            if ((invoice != null) && invoice.IsTestInvoice)
            {
                returnType = "Warning";
            }
        }

        /// <summary>
        /// Highlights the invoice date, number and EUR amount in the viewer, each with high
        /// confidence and only when present. The caller must pass a non-null invoice, since it is
        /// used without a check.
        /// </summary>
        protected virtual void ShowInvoiceInfoOnViewer(Invoice invoice)
        {
            IList<ViewerGeometry> listOfViewerGeometry = new List<ViewerGeometry>();
            if (invoice.InvoiceDateFormatted > DateTime.MinValue)
            {
                ViewerGeometry viewerGeometryBelegdatum = new ViewerGeometry
                {
                    Key = "Belegdatum",
                    Value = invoice.InvoiceDateFormatted.ToDmsDateString(),
                    Confidence = ViewerConfidence.High
                };
                listOfViewerGeometry.Add(viewerGeometryBelegdatum);
            }

            if (!string.IsNullOrWhiteSpace(invoice.NumberFormatted))
            {
                ViewerGeometry viewerGeometryBelegnummer = new ViewerGeometry
                {
                    Key = "Belegnummer",
                    Value = invoice.NumberFormatted,
                    Confidence = ViewerConfidence.High
                };
                listOfViewerGeometry.Add(viewerGeometryBelegnummer);
            }
            if (invoice.AmountFormatted != null && invoice.AmountFormatted.Value > decimal.MinValue &&
                invoice.AmountFormatted.Currency == "EUR")
            {
                // The current culture's number format is cloned before its currency symbol is
                // cleared; the shared culture data stays untouched.
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat; // e.g. DE-CH kann EUR nicht anzeigen
                nfi = (NumberFormatInfo)nfi.Clone();
                nfi.CurrencySymbol = ""; // das Währungssymbol soll nicht explizit mit angezeigt werden
                // Uses the culture's currency pattern without a symbol; Trim removes the space
                // that stays where the symbol was. Example under de-DE: 1234.5 becomes "1.234,50".
                string formattedAmount = invoice.AmountFormatted.Value.ToString("C", nfi).Trim();
                ViewerGeometry viewerGeometryBetrag = new ViewerGeometry
                {
                    Key = "Betrag",
                    Value = formattedAmount,
                    Confidence = ViewerConfidence.High
                };
                listOfViewerGeometry.Add(viewerGeometryBetrag);
            }

            // The whole list is passed in one call, even when it is empty.
            DocTrayViewerManager.HighlightAreas(listOfViewerGeometry);
        }

        /// <summary>
        /// Copies amount, date and number from the invoice into the index fields. A non-EUR amount
        /// is not stored; instead a resource message is appended to ZugferdResultText. The number
        /// is copied even when empty, while the date is copied only when it is above
        /// DateTime.MinValue.
        /// </summary>
        private void SetIndexDataWithZUGFeRDInfo(Invoice invoice)
        {
            if (invoice != null)
            {
                if ((invoice.AmountFormatted != null) && (invoice.AmountFormatted.Value > decimal.MinValue))
                {
                    // Only EUR amounts are taken over as numbers; no currency conversion happens.
                    if (invoice.AmountFormatted.Currency == "EUR")
                    {
                        ZugferdInvoiceAmount = invoice.AmountFormatted.Value;
                    }
                    else
                    {
                        // If ZugferdResultText is null, string concatenation treats it as empty,
                        // so the text becomes just the resource message.
                        ZugferdResultText += ResourceDataManager.Get<string>("IndexMask.ZUGFeRD_Message_Xml_Error", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
                    }
                }
                if (invoice.InvoiceDateFormatted > DateTime.MinValue)
                {
                    ZugferdInvoiceDate = invoice.InvoiceDateFormatted;
                }
                // Copied as is, so an empty or null number clears the field.
                ZugferdInvoiceNumber = invoice.NumberFormatted;
            }
        }

        /// <summary>
        /// Raised by AdjustCopiedIndexData with a mutable dictionary of the carried-over index
        /// data; subscribers change it in place.
        /// </summary>
        [EventPublication("Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals.EventKeys.BeforeCopyIndexData")]
        public event EventHandler<DataEventArgs<IDictionary<string, string>>> BeforeCopyIndexData;

        /// <summary>
        /// Published with global scope; FireShowZUGFeRDInfo sends the result type as key and the
        /// result text as value.
        /// </summary>
        [EventPublication("PeldeRel.Dokumentekorb.DocTrayGlobals.EventKeys.ViewerShowInvoiceInfo", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<KeyValuePair<string, string>>> ShowZUGFeRDInfo;
        /// <summary>
        /// Sends the type/text pair to subscribers and then sets the viewer tab header to "ZUGFeRD"
        /// or "XRechnung". Without a result it does nothing.
        /// </summary>
        private void FireShowZUGFeRDInfo()
        {
            if (ZUGFeRDResult != null)
            {
                ShowZUGFeRDInfo?.Invoke(this, new DataEventArgs<KeyValuePair<string, string>>(new KeyValuePair<string, string>(ZugferdResultType, ZugferdResultText)));

                InvoiceInfo invoiceInfo = ZUGFeRDResult.Results.Cast<Result>()
                    .Where(obj => obj is InvoiceInfo)
                    .Select(obj => obj as InvoiceInfo)
                    .FirstOrDefault();
                // A missing InvoiceInfo yields a null comparison result, which falls to
                // "XRechnung".
                string tabHeader = invoiceInfo?.XmlInvoiceType == XmlInvoiceType.ZUGFeRD ? "ZUGFeRD" : "XRechnung";
                DocTrayViewerManager.SetTabHeader(tabHeader);
            }
        }
        
        /// <summary>
        /// Helper for BeforeCopyIndexData subscribers. If the carried-over data marks an electronic
        /// invoice, it clears the note, resets an existing document date, and writes non-invoice
        /// defaults for all invoice keys, adding any that are missing. If IsZugferdInvoice is
        /// missing, cannot be parsed, or parses to false, nothing changes.
        /// </summary>
        protected static void BeforeCopyIndexDataForZugferdInvoice(DataEventArgs<IDictionary<string, string>> e)
        {
            if ((e == null) || (e.Data == null)) { return; }
            var indexDataItems = e.Data;
            if (!indexDataItems.ContainsKey("IndexMask.IsZugferdInvoice")) { return; }

            bool isZugferd;
            // bool.TryParse accepts "True" and "true" alike, so values written by StoreIndexData
            // and by the baseline both parse.
            if (bool.TryParse(indexDataItems["IndexMask.IsZugferdInvoice"], out isZugferd))
            {
                if (!isZugferd) { return; }

                if (indexDataItems.ContainsKey("IndexMask.Note"))
                {
                    SetIndexDataValue(indexDataItems, "IndexMask.Note", string.Empty);
                }
                // The document date is reset only when the key already exists; it gets
                // DateTime.MinValue formatted in the current UI culture.
                if (indexDataItems.ContainsKey("IndexMask.DocumentDate"))
                {
                    // Because CurrentUICulture is used, the resulting text differs between user
                    // languages.
                    SetIndexDataValue(indexDataItems, "IndexMask.DocumentDate", DateTime.MinValue.ToString(CultureInfo.CurrentUICulture));
                }

                // These six keys are written whether or not they existed, so the carried-over data
                // always looks like a non-invoice document afterwards.
                SetIndexDataValue(indexDataItems, "IndexMask.IsZugferdInvoice", "false");
                SetIndexDataValue(indexDataItems, "IndexMask.ZugferdResultType", null);
                SetIndexDataValue(indexDataItems, "IndexMask.ZugferdResult", null);
                SetIndexDataValue(indexDataItems, "IndexMask.ZugferdInvoiceAmount", null);
                SetIndexDataValue(indexDataItems, "IndexMask.ZugferdInvoiceDate", null);
                SetIndexDataValue(indexDataItems, "IndexMask.ZugferdInvoiceNumber", null);
            }
        }

        /// <summary>
        /// Overwrites the value when the key exists and adds it otherwise; a null dictionary or
        /// null key is ignored.
        /// </summary>
        private static void SetIndexDataValue(IDictionary<string, string> indexDataItems, string key, string value)
        {
            if (indexDataItems == null) { return; }
            if (key == null) { return; }
            if (indexDataItems.ContainsKey(key)) { indexDataItems[key] = value; }
            else
            {
                indexDataItems.Add(key, value);
            }
        }

        /// <summary>
        /// Subscribed on the UI thread, so the Note change and its PropertyChanged happen there.
        /// </summary>
        [Torderel.Framework.EventModel.EventSubscription("topics://PeldeRel.DocTrayPlugIn.Business.NewOcrNoteAvailable", Torderel.Framework.EventModel.ThreadOption.UserInterface)]
        public void OnNewOcrNoteAvailable(object sender, Torderel.Framework.EventModel.DataEventArgs<string> e)
        {
            Tracer.Information(Namespace.TraceCategory, "Viewer selektion wurde OCR erkannt und wird nun an die Notiz angefügt");
            // OCR text is appended on a new line, separated by CRLF; an empty note just takes the
            // text.
            Note = string.IsNullOrEmpty(Note) ? $"{e.Data}" : $"{Note}\r\n{e.Data}";
        }
    }
}
