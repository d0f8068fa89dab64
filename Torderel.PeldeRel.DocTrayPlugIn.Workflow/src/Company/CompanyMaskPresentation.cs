/*
 * Drives the company index mask. It loads companies, business-partner types and partners, DMS
 * users and filing locations, and keeps the user's choices in properties that raise change
 * notifications. It turns those choices into serialized index data and archive attributes. Setting
 * a company cascades: the optimized-display mode is recomputed, partners are cleared and reloaded,
 * and automation extenders usually run; setting a partner syncs the partner type. Index data
 * leaves through StoreIndexData and comes back through RestoreIndexData, with
 * SuspendWhileCopyingIndexData held so setters do not start automation. Extenders add their own
 * stored values, archive attributes and automation, and e-invoice results prefill company, partner
 * and accounting fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using PeldeRel.Dokumentekorb.Data;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Viewer;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Common.Collections;
using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Zugferd;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.Extender;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.DMS.UMarkt.ASMService.Interface.DataModel;
using Torderel.DmsUMarktIntegration.Asm.ServiceInterface.ServiceInterface;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Extenders;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using static Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.Namespace;
using CompanyComponent = Torderel.PeldeRel.DocTrayPlugIn.Interface.CompanyComponent;
using IRegister = Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IRegister;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company
{
    /// <summary>
    /// <see cref="ICompanyMaskPresentation" />.
    /// </summary>
    public class CompanyMaskPresentation : PresentationBase, ICompanyMaskPresentation
    {
        #region private member

        /// <summary>
        /// The service references below are resolved lazily from WorkItem.Services by the matching
        /// properties and cached here, so each is only fetched on first use.
        /// </summary>
        private ICompanyConfigurationManager _companyConfigurationManager;
        private IDmsBaDataAccess _dmsBaDataAccess;
        private IZugferdManager _zugferdManager;
        private ITokenReplacer _tokenReplacer;
        private IWorkItemManager _workItemManager;

        /// <summary>
        /// Companies, partner types and users are read from the DMS once per presenter instance and
        /// cached in these fields; nothing shown reloads them, so later database changes are not
        /// seen.
        /// </summary>
        private IList<IMandant> _companies;
        private BindingList<IBusinessPartnerType> _businessPartnerTypes;
        private BindingList<IDmsBaseField> _businessPartners;
        private IList<IBenutzer> _dmsUsers;
        private string _selectedFilingConfiguration;
        private string _selectedCompany;
        private IMandant _selectedCompanyObject;
        private bool _isCompanySelected;
        private IQueryConfiguration _businessPartnersQueryConfiguration;
        private string _selectedBusinessPartnerType;
        private string _selectedBusinessPartner;
        private IBusinessPartner _selectedBusinessPartnerObject;
        private string _selectedDmsUser;
        private string _invoiceArea;
        private string _invoiceFolder;
        /// <summary>
        /// Cache of loaded partners, keyed first by company number and then by partner type ID;
        /// AddBusinessPartnersForCompany fills it and BuildBusinessPartnerList reads from it.
        /// </summary>
        private Dictionary<string, IDictionary<string, IList<IDmsBaseField>>> _businessPartnerDictionary;
        /// <summary>
        /// True when the selected company has at least the configured threshold of partners;
        /// partners are then fetched in TopN batches or by search string instead of being loaded
        /// once per company.
        /// </summary>
        private bool _useOptimizedBusinessPartnersForCompany = false;

        /// <summary>
        /// Keys of extenders whose Visible flag is currently true, maintained by
        /// ExtenderPropertyChanged.
        /// </summary>
        private List<string> visibleExtenders = new List<string>();

        private DateTime? _documentInboundDate;
        private DateTime? _documentOutboundDate;

        /// <summary>
        /// The list instance never changes; it is cleared and refilled in place, so callers holding
        /// SelectedNoticeUsers see every update.
        /// </summary>
        private readonly List<string> _selectedNoticeUsers = new List<string>();

        /// <summary>
        /// Presentation extenders are only taken from the catalog when their simple type name is in
        /// this list; the validator and automation extender lookups in the constructor do not
        /// filter by it.
        /// </summary>
        private string[] extenderWhiteList = new string[]
        {
            "AccountingExtender",
            "ControlProcessExtender",
            "PersonnelExtender",
            "ContractsExtender",
            "ProductsExtender",
            "OrderRecordsExtender",
            "OrderManagementExtender",
            "OrderProcessingExtender",
            "CustomFieldsExtender"
        };

        #endregion

        #region Construction

        /// <summary>
        /// Discovers extenders in the type catalog, attaches them, registers itself and publishes
        /// the full folder and register lists. If no whitelisted presentation extender exists, it
        /// stops after subscribing to PropertyChanged and does none of that.
        /// </summary>
        public CompanyMaskPresentation([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, workItem))
            {
                // Subscribing first means filing-location changes made afterwards, including by
                // extenders, already reach UpdateFilingPlan and the invoice-location automation
                // check.
                PropertyChanged += CompanyMaskPresentation_PropertyChanged;
                ITypeCatalog catalog = workItem.Services.Get<ITypeCatalog>();

                Tracer.Information(TraceCategory, "Es werden {0} Extender gesucht:", extenderWhiteList.Length);
                foreach (var extender in extenderWhiteList)
                {
                    Tracer.Information(TraceCategory, "{0}", extender);
                }

                #region get registered Extenders by type filter

                // Whitelisted types that implement IIndexMaskPresentationExtender are ordered by
                // the Priority of their IndexMaskExtenderAttribute; First throws if such a type
                // lacks the attribute, so every whitelisted extender must carry it.
                IList<Type> extenderTypes = catalog.GetRegisteredTypes().Where(t =>
                    extenderWhiteList.Contains(t.Name) &&
                    t.GetInterfaces().Contains(typeof(IIndexMaskPresentationExtender))).OrderBy(t =>
                    {
                        return t.GetCustomAttributes(typeof(IndexMaskExtenderAttribute), false)
                            .Cast<IndexMaskExtenderAttribute>().First().Priority;
                    }).ToList();

                // The other three extender kinds are matched by interface alone through
                // GetRegisteredTypes, with no name filter and no ordering beyond catalog order.
                IList<Type> dataValidatorExtenderTypes =
                    GetRegisteredTypes<ICustomIndexDataValidatorExtender>(catalog);

                IList<Type> automationExtenderTypes =
                    GetRegisteredTypes<IIndexMaskAutomationExtender>(catalog);

                IList<Type> automationExtenderCompanyTypes =
                    GetRegisteredTypes<IIndexMaskAutomationExtenderCompany>(catalog);

                #endregion

                // wenn kein Extender gefunden wird dann wird der Presenter nicht geladen
                if (extenderTypes.Count <= 0)
                    return;

                // The same instance is registered under both the concrete class and the interface
                // with one locator key, so a lookup by either type resolves to this presenter.
                workItem.Items.RegisterDependency(typeof(CompanyMaskPresentation),
                    "Torderel.PeldeRel.DocTrayPlugIn.LocatorKey.CompanyMaskPresentation", this);
                workItem.Items.RegisterDependency(typeof(ICompanyMaskPresentation),
                    "Torderel.PeldeRel.DocTrayPlugIn.LocatorKey.CompanyMaskPresentation", this);
                // Each list is instantiated through the work item and added as an extender;
                // presentation extenders are added first and in priority order.
                AddExtenders(workItem, extenderTypes);
                AddExtenders(workItem, dataValidatorExtenderTypes);
                AddExtenders(workItem, automationExtenderTypes);
                AddExtenders(workItem, automationExtenderCompanyTypes);
                // Full, unfiltered folder and register lists are published in the root work item
                // state; this only happens when at least one presentation extender was found.
                ProvideAllFolders();
                ProvideAllRegisters();
            }
        }

        #endregion

        /// <summary>
        /// Resolved on first use and cached; the same lazy pattern backs the token replacer and the
        /// work item manager below.
        /// </summary>
        private ICompanyConfigurationManager CompanyConfigurationManager => _companyConfigurationManager ??
                                                                            (_companyConfigurationManager =
                                                                                WorkItem.Services
                                                                                    .Get<ICompanyConfigurationManager>(
                                                                                        true));

        private IDmsBaDataAccess DmsBaDataAccess
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    var value = _dmsBaDataAccess ?? (_dmsBaDataAccess = WorkItem.Services.Get<IDmsBaDataAccess>());
                    Tracer.SetMethodReturnValue(value);
                    return value;
                }
            }
        }

        private IZugferdManager ZugferdManager
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    var value = _zugferdManager ?? (_zugferdManager = WorkItem.Services.Get<IZugferdManager>());
                    Tracer.SetMethodReturnValue(value);
                    return value;
                }
            }
        }

        private ITokenReplacer TokenReplacer => _tokenReplacer ?? (_tokenReplacer =
                                                            WorkItem.Services.Get<ITokenReplacer>(true));

        private IWorkItemManager WorkItemManager => _workItemManager ?? (_workItemManager =
                                                        WorkItem.Services.Get<IWorkItemManager>(true));

        /// <summary>
        /// The invoice area and folder are token-expanded once and cached. DoAutomation and the
        /// PropertyChanged handler compare the selected filing location against these values.
        /// </summary>
        private string InvoiceArea => _invoiceArea ??
                                      (_invoiceArea = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceArea}"));

        private string InvoiceFolder => _invoiceFolder ??
                                        (_invoiceFolder = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceFolder}"));

        /// <summary>
        /// Never null: the dictionary is created empty on first access.
        /// </summary>
        internal Dictionary<string, IDictionary<string, IList<IDmsBaseField>>> BusinessPartnerDictionary
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    if (_businessPartnerDictionary == null)
                    {
                        _businessPartnerDictionary =
                            new Dictionary<string, IDictionary<string, IList<IDmsBaseField>>>();
                    }

                    Tracer.SetMethodReturnValue(_businessPartnerDictionary);
                    return _businessPartnerDictionary;
                }
            }
        }

        /// <summary>
        /// Mirrors the visibility of the business-partner panel as reported through
        /// ConfirmConfigurationValue; while false, RefreshBusinessPartners returns without loading
        /// anything.
        /// </summary>
        private bool BusinessPartnersVisible { get; set; }

        #region Properties

        /// <summary>
        /// Read once from the DMS; CreateNewIndexData preselects the only entry when exactly one
        /// company exists.
        /// </summary>
        public IList<IMandant> Companies
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    var value = _companies ?? (_companies = DmsDataAccess.ReadAlleMandanten());
                    Tracer.SetMethodReturnValue(value);
                    return value;
                }
            }
        }

        /// <summary>
        /// Derived from SelectedCompany by its setter; a change is raised only when the value
        /// actually flips.
        /// </summary>
        public bool IsCompanySelected
        {
            get => _isCompanySelected;
            set
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                {
                    if (_isCompanySelected != value)
                    {
                        _isCompanySelected = value;
                        FirePropertyChanged(nameof(IsCompanySelected));
                    }
                }
            }
        }

        public string SelectedCompany
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(_selectedCompany);
                    return _selectedCompany;
                }
            }
            set
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                {
                    // Order matters: CompleteSelectedCompany must decide the optimized mode before
                    // partners are reloaded, because AddBusinessPartnersForCompany and TopN depend
                    // on it.
                    if (_selectedCompany != value)
                    {
                        _selectedCompany = value;

                        CompleteSelectedCompany();

                        // Partner and type from the previous company are cleared first; setting a
                        // non-null type to null itself triggers a partner reload for the new
                        // company.
                        SelectedBusinessPartner = null;
                        SelectedBusinessPartnerType = null;

                        // Reloads partners for the new company and realigns the type with the now
                        // empty partner; RefreshBusinessPartners does nothing when the company is
                        // blank or the partner panel is hidden.
                        RefreshBusinessPartners(string.Empty);
                        RefreshBusinessPartnerType();

                        using (var scope = new TraceScope(WorkflowModule.CreateNewIndexData, "Set IsCompanySelected"))
                        {
                            IsCompanySelected = !string.IsNullOrWhiteSpace(_selectedCompany);
                            scope.Done();
                        }

                        using (var scope = new TraceScope(CompanyComponent.WorkflowModule.CreateNewIndexData, "Fire new Company"))
                        {
                            FirePropertyChanged(nameof(SelectedCompany));

                            // Automation with restore runs for every non-null company change,
                            // except while SuspendWhileCopyingIndexData is set during a restore or
                            // copy.
                            if (_selectedCompany != null && !SuspendWhileCopyingIndexData)
                            {
                                DoAutomation(true);
                            }

                            scope.Done();
                        }
                    }
                }
            }
        }

        private IMandant SelectedCompanyObject
        {
            get => _selectedCompanyObject;
            set => _selectedCompanyObject = value;
        }

        /// <summary>
        /// Matches by company number; returns null when the number is unknown or the company list
        /// is null.
        /// </summary>
        private IMandant GetSelectedCompany()
        {
            return Companies?.FirstOrDefault(c => c.Number == SelectedCompany);
        }

        /// <summary>
        /// Example: with UseOptimizedDisplay on, a threshold of 500 and a company counting 1200
        /// partners, optimized mode is switched on. With 300 partners, with no matching company, or
        /// with optimized display off in the configuration, it is switched off.
        /// </summary>
        private void CompleteSelectedCompany()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                SelectedCompanyObject = GetSelectedCompany();

                IMandant selectedCompany = SelectedCompanyObject;

                if (selectedCompany != null && BusinessPartnersQueryConfiguration.UseOptimizedDisplay)
                {
                    // The count is fetched once and stored on the company object, so later
                    // selections of the same company reuse it; if it stays null, the comparison
                    // below is false and optimized mode is off.
                    if (selectedCompany.CountBusinessPartner == null)
                    {
                        selectedCompany.CountBusinessPartner =
                            DmsDataAccess.GetBusinessPartnersCount(selectedCompany.Number);
                    }

                    if (selectedCompany.CountBusinessPartner >=
                        BusinessPartnersQueryConfiguration.ThresholdToUseOptimizedDisplay)
                    {
                        UseOptimizedBusinessPartnersForCompany = true;
                    }
                    else
                    {
                        UseOptimizedBusinessPartnersForCompany = false;
                    }
                }
                else
                {
                    UseOptimizedBusinessPartnersForCompany = false;
                }
            }
        }

        public BindingList<IBusinessPartnerType> BusinessPartnerTypes
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    if (_businessPartnerTypes == null)
                    {
                        _businessPartnerTypes = new BindingList<IBusinessPartnerType>();
                        // An error is traced when one or zero types come back, yet whatever was
                        // read is still added to the list.
                        IList<IBusinessPartnerType> arps = DmsDataAccess.ReadBusinessPartnerTypes();
                        if (arps.Count <= 1)
                            Tracer.Error(TraceCategory,
                                "No BusinessPartnerTypes defined in DMSDB! -> Check dbo.N_DEBKRED_CHECK");

                        foreach (IBusinessPartnerType arp in arps)
                        {
                            _businessPartnerTypes.Add(arp);
                        }
                    }

                    Tracer.SetMethodReturnValue(_businessPartnerTypes);
                    return _businessPartnerTypes;
                }
            }
        }

        /// <summary>
        /// Changing the type reloads the partner list filtered to that type; a null or blank type
        /// shows the partners of all types.
        /// </summary>
        public string SelectedBusinessPartnerType
        {
            get => _selectedBusinessPartnerType;
            set
            {
                if (_selectedBusinessPartnerType != value)
                {
                    _selectedBusinessPartnerType = value;
                    RefreshBusinessPartners(string.Empty);
                    FirePropertyChanged(nameof(SelectedBusinessPartnerType));
                }
            }
        }

        /// <summary>
        /// The first access creates the list and immediately loads partners for the current
        /// company, so reading this property can reach the database.
        /// </summary>
        public BindingList<IDmsBaseField> BusinessPartners
        {
            get
            {
                if (_businessPartners == null)
                {
                    _businessPartners = new BindingList<IDmsBaseField>();
                    RefreshBusinessPartners(string.Empty);
                }

                return _businessPartners;
            }
            private set => _businessPartners = value;
        }

        public string SelectedBusinessPartner
        {
            get => _selectedBusinessPartner;
            set
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                {
                    // Example with an unknown id: the value is stored, ReadSelectedBusinessPartner
                    // finds no partner and sets the property to null. That re-enters this setter,
                    // stores null and raises a change; back in the outer call, another change
                    // notification follows.
                    if (_selectedBusinessPartner != value)
                    {
                        _selectedBusinessPartner = value;

                        ReadSelectedBusinessPartner();

                        // When the loaded partner's Satzart differs from the type filter, the type
                        // is switched to it, which reloads the list. In optimized mode that reload
                        // can clear the list, so the partner is added back and reselected.
                        if (SelectedBusinessPartnerObject != null &&
                            SelectedBusinessPartnerType != SelectedBusinessPartnerObject.Satzart)
                        {
                            RefreshBusinessPartnerType();

                            if (UseOptimizedBusinessPartnersForCompany)
                            {
                                SetSelectedBusinessPartner(_selectedBusinessPartnerObject);
                            }
                        }

                        using (var scope = new TraceScope(CompanyComponent.WorkflowModule.CreateNewIndexData,
                            "Fire new business partner"))
                        {
                            FirePropertyChanged(nameof(SelectedBusinessPartner));
                            scope.Done();
                        }
                    }
                }
            }
        }

        public IBusinessPartner SelectedBusinessPartnerObject
        {
            get => _selectedBusinessPartnerObject;
            private set => _selectedBusinessPartnerObject = value;
        }

        #endregion

        /// <summary>
        /// Looks up the partner by the stored ID and keeps the object in
        /// SelectedBusinessPartnerObject. Writing the ID back aligns the selection with what the
        /// DMS returned, or with null when nothing was found.
        /// </summary>
        private void ReadSelectedBusinessPartner()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                var innen = SelectedBusinessPartner;
                IBusinessPartner innenPartner = null;
                if (!string.IsNullOrEmpty(innen))
                {
                    innenPartner = DmsDataAccess.ReadSpecifiedBusinessPartnerById(innen);
                }

                if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Normal, TraceCategory))
                {
                    Tracer.Verbose(TraceCategory, "ReadSelectedBusinessPartner Id: {0}",
                        innenPartner != null ? innenPartner.ID : string.Empty);
                }

                SelectedBusinessPartnerObject = innenPartner;
                SelectedBusinessPartner = innenPartner?.ID;
            }
        }

        /// <summary>
        /// A non-empty search string only narrows the query in optimized mode. Otherwise partners
        /// are loaded as usual, and the current selection is not re-applied after a search.
        /// </summary>
        public void FindBusinessPartners(string searchString)
        {
            RefreshBusinessPartners(searchString);
        }

        #region Dms user

        /// <summary>
        /// All DMS users, read once; used to resolve notice-user prefixes and the responsible
        /// user's number and long name.
        /// </summary>
        public IList<IBenutzer> DmsUsers
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    var value = _dmsUsers ?? (_dmsUsers = DmsDataAccess.ReadBenutzer());
                    Tracer.SetMethodReturnValue(value);
                    return value;
                }
            }
        }

        public string SelectedDmsUser
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(_selectedDmsUser);
                    return _selectedDmsUser;
                }
            }
            set
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                {
                    if (_selectedDmsUser != value)
                    {
                        _selectedDmsUser = value;
                        FirePropertyChanged(nameof(SelectedDmsUser));
                    }
                }
            }
        }

        public List<string> SelectedNoticeUsers
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(_selectedNoticeUsers);
                    return _selectedNoticeUsers;
                }
            }
        }

        /// <summary>
        /// Replaces the notice users with the given long names as they are, without matching them
        /// against DmsUsers, and announces the string view as changed.
        /// </summary>
        public void RefreshSelectedNoticeUsers(IList<string> selectedUsers)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, selectedUsers))
            {
                SelectedNoticeUsers.Clear();
                SelectedNoticeUsers.AddRange(selectedUsers);
                FirePropertyChanged(nameof(SelectedNoticeUsersAsString));
            }
        }

        /// <summary>
        /// Joins the notice users sorted with the default string comparer and separated by
        /// semicolons, with no trailing separator; an empty list gives an empty string.
        /// </summary>
        public string SelectedNoticeUsersAsString
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    var sb = new StringBuilder();
                    foreach (string member in SelectedNoticeUsers.OrderBy(e => e))
                    {
                        if (sb.Length > 0)
                            sb.Append(";");

                        sb.Append(member);
                    }

                    var value = sb.ToString();
                    Tracer.SetMethodReturnValue(value);
                    return value;
                }
            }
            set
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                {
                    SelectedNoticeUsers.Clear();
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Each semicolon-separated entry is trimmed and matched case-insensitively
                        // as a prefix of a user's long name. The first user in DmsUsers order not
                        // yet chosen wins, and entries matching no one are dropped. Example: "adm;
                        // adm" with users Admin and Administrator selects Admin, then
                        // Administrator.
                        var users = value.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                        if (users.Length > 0)
                        {
                            foreach (string user in users)
                            {
                                string longname = user.Trim().ToLower();
                                IBenutzer found = DmsUsers.FirstOrDefault(b =>
                                    b.Longname != null && b.Longname.ToLower().StartsWith(longname) &&
                                    !SelectedNoticeUsers.Contains(b.Longname));
                                if (found != null)
                                    SelectedNoticeUsers.Add(found.Longname);
                            }
                        }
                    }

                    // The change is announced even when the text leads to the same selection, so
                    // listeners always receive the normalized string.
                    FirePropertyChanged(nameof(SelectedNoticeUsersAsString));
                }
            }
        }

        #endregion

        #region document inbound date

        public DateTime? DocumentInboundDate
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(_documentInboundDate);
                    return _documentInboundDate;
                }
            }
            set
            {
                // An unchanged value returns early so no change is raised; equality on DateTime?
                // treats two nulls as equal.
                if (_documentInboundDate == value)
                {
                    return;
                }

                _documentInboundDate = value;
                FirePropertyChanged(nameof(DocumentInboundDate));
            }
        }

        public DateTime? DocumentOutboundDate
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(_documentOutboundDate);
                    return _documentOutboundDate;
                }
            }
            set
            {
                if (_documentOutboundDate == value)
                {
                    return;
                }

                _documentOutboundDate = value;
                FirePropertyChanged(nameof(DocumentOutboundDate));
            }
        }

        #endregion

        /// <summary>
        /// <see cref="ICompanyMaskPresentation.IndexDataFormConfigurationKey" />.
        /// </summary>
        public override string IndexDataFormConfigurationKey
        {
            // Key for this mask's configuration; the same value is passed as the CompanyArchive
            // key in CompanyMaskPresentation_BeforeCopyIndexData.
            get { return "26AA060A-5AAD-4FEE-B164-00D5A198FCFB"; }
        }

        /// <summary>
        /// <see cref="ICompanyMaskPresentation.IndexDataVisible" />.
        /// </summary>
        public bool IndexDataVisible
        {
            get { return true; }
        }

        /// <summary>
        /// Only records whether the business-partner panel is visible; the preferred value is
        /// always returned unchanged, so this presenter never overrides the configuration.
        /// </summary>
        public override bool ConfirmConfigurationValue(string controlName, ConfiguredProperty configuredProperty,
            bool preferredValue)
        {
            if (controlName == "panelBusinessPartner" && configuredProperty == ConfiguredProperty.Visible)
            {
                BusinessPartnersVisible = preferredValue;
            }

            return preferredValue;
        }

        public IList<string> VisibleExtenders
        {
            get
            {
                using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                {
                    return visibleExtenders;
                }
            }
        }

        /// <summary>
        /// Base items are written first, then this mask's fields, then every active presentation
        /// extender's pairs. The key names must match the cases in RestoreIndexData for values to
        /// round-trip; dates are written with DateTimeHelper.ToDeString and read back with
        /// DateTimeHelper.TryParse.
        /// </summary>
        public override string StoreIndexData()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                using (var scope = new TraceScope(CompanyComponent.WorkflowModule.StoreIndexData, "Indexdaten serialisieren"))
                {
                    base.StoreIndexData();

                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.Company", SelectedCompany));
                    StoredIndexData.IndexDataItems.Add(
                        new IndexDataItem("IndexMask.BusinessPartner", SelectedBusinessPartner));
                    StoredIndexData.IndexDataItems.Add(
                        new IndexDataItem("IndexMask.BusinessPartnerType", SelectedBusinessPartnerType));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentInboundDate",
                        DateTimeHelper.ToDeString(DocumentInboundDate)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentOutboundDate",
                        DateTimeHelper.ToDeString(DocumentOutboundDate)));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.ResponsibleUser", SelectedDmsUser));
                    StoredIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.NoticeUsers",
                        SelectedNoticeUsersAsString));

                    // Extender keys are appended unchecked; a key repeating one written above
                    // would later make GetIndexDataAsDictionary throw when ToDictionary meets the
                    // duplicate.
                    foreach (KeyValuePair<string, string> indexDataItem in GetActiveExtenders<IIndexMaskPresentationExtender>()
                        .SelectMany(presentationExtender => presentationExtender.StoreIndexData()))
                    {
                        StoredIndexData.IndexDataItems.Add(new IndexDataItem(indexDataItem.Key, indexDataItem.Value));
                    }

                    var value = SerializeIndexData(StoredIndexData);
                    Tracer.SetMethodReturnValue(value);
                    scope.Done();
                    return value;
                }
            }
        }

        /// <summary>
        /// <see cref="ICompanyMaskPresentation.RestoreIndexData" />.
        /// </summary>
        public void RestoreIndexData(Dictionary<string, string> indexDataAsDictionary)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, indexDataAsDictionary))
            {
                using (var scope = new TraceScope(CompanyComponent.WorkflowModule.RestoreIndexData, "Indexdaten an die Oberfläche binden"))
                {
                    Tracer.Information(TraceCategory, "XML-Indexdaten werden an die Oberfläche gebunden (RestoreIndexData)");

                    // The flag keeps the SelectedCompany setter and the filing-location handler
                    // from starting automation for each restored field; it is cleared only after
                    // the extenders have restored their parts.
                    SuspendWhileCopyingIndexData = true;
                    // Entries are applied in the dictionary's enumeration order. Setting the
                    // company clears partner and type, so a company entry enumerated after them
                    // would wipe them; StoreIndexData writes the company first.
                    foreach (KeyValuePair<string, string> indexDataItem in indexDataAsDictionary)
                    {
                        switch (indexDataItem.Key)
                        {
                            case "IndexMask.Company":
                                // Empty values are skipped with continue, so the current value
                                // stays in place rather than being cleared.
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;

                                using (var companyScope = new TraceScope(CompanyComponent.WorkflowModule.RestoreIndexData, "Unternehmen setzen"))
                                {
                                    SelectedCompany = indexDataItem.Value;
                                    companyScope.Done();
                                }

                                break;
                            case "IndexMask.BusinessPartner":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedBusinessPartner = indexDataItem.Value;
                                break;
                            case "IndexMask.BusinessPartnerType":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedBusinessPartnerType = indexDataItem.Value;
                                break;
                            case "IndexMask.Area":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedBereich = indexDataItem.Value;
                                break;
                            case "IndexMask.Folder":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedOrdner = indexDataItem.Value;
                                break;
                            case "IndexMask.Register":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedRegister = indexDataItem.Value;
                                break;
                            case "IndexMask.Topic":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                Topic = indexDataItem.Value;
                                break;
                            // Only positive years and months are taken. Unparsable text or zero
                            // keeps the current value, which CreateNewIndexData sets to the
                            // current year and month.
                            case "IndexMask.YearOfAssessment":
                                short jahr;
                                if (short.TryParse(indexDataItem.Value, out jahr))
                                {
                                    if (jahr > 0)
                                        SelectedYearOfAssessment = jahr;
                                }

                                break;
                            case "IndexMask.MonthOfAssessment":
                                short month;
                                if (short.TryParse(indexDataItem.Value, out month))
                                {
                                    if (month > 0)
                                        SelectedMonthOfAssessment = month;
                                }

                                break;
                            case "IndexMask.DocumentInboundDate":
                                DateTime eingangDatum = default(DateTime);
                                // Only dates later than DateTime.MinValue are applied, so an
                                // unparsed or default value does not overwrite the current date.
                                if (DateTimeHelper.TryParse(indexDataItem.Value, out eingangDatum))
                                {
                                    if (eingangDatum > DateTime.MinValue)
                                        DocumentInboundDate = eingangDatum;
                                }

                                break;
                            case "IndexMask.DocumentOutboundDate":
                                DateTime ausgangDatum = default(DateTime);
                                if (DateTimeHelper.TryParse(indexDataItem.Value, out ausgangDatum))
                                {
                                    if (ausgangDatum > DateTime.MinValue)
                                        DocumentOutboundDate = ausgangDatum;
                                }

                                break;
                            case "IndexMask.ReminderDate":
                                DateTime wiedervorlage = default(DateTime);
                                if (DateTimeHelper.TryParse(indexDataItem.Value, out wiedervorlage))
                                {
                                    if (wiedervorlage > DateTime.MinValue)
                                        ReminderDate = wiedervorlage;
                                }

                                break;
                            case "IndexMask.DocumentState":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedDocumentStatus = indexDataItem.Value;
                                break;
                            case "IndexMask.Note":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                Note = indexDataItem.Value;
                                break;
                            case "IndexMask.ShowNote":
                                bool show;
                                if (!bool.TryParse(indexDataItem.Value, out show)) continue;

                                ShowNote = show;
                                break;
                            case "IndexMask.ResponsibleUser":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                SelectedDmsUser = indexDataItem.Value;
                                break;
                            // Notice users replace the existing list and are taken without
                            // matching them against DmsUsers.
                            case "IndexMask.NoticeUsers":
                                string[] users = indexDataItem.Value != null
                                    ? indexDataItem.Value.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries)
                                    : new string[0];
                                SelectedNoticeUsers.Clear();
                                for (int i = 0; i < users.Length; i++)
                                {
                                    string user = users[i];
                                    if (!string.IsNullOrEmpty(user))
                                        SelectedNoticeUsers.Add(user.Trim());
                                }

                                break;
                            // Unparsable booleans are skipped; a true IsZugferdInvoice later makes
                            // DoAutomation return at once.
                            case "IndexMask.IsZugferdInvoice":
                                bool isZugferdInvoice;
                                if (!bool.TryParse(indexDataItem.Value, out isZugferdInvoice)) continue;

                                IsZugferdInvoice = isZugferdInvoice;
                                break;
                            case "IndexMask.ZugferdResultType":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                ZugferdResultType = indexDataItem.Value;
                                break;
                            case "IndexMask.ZugferdResult":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                ZugferdResultText = indexDataItem.Value;
                                break;
                            case "IndexMask.ZugferdInvoiceNumber":
                                if (string.IsNullOrEmpty(indexDataItem.Value)) continue;
                                ZugferdInvoiceNumber = indexDataItem.Value;
                                break;
                            case "IndexMask.ZugferdInvoiceAmount":
                                decimal invoiceAmount;
                                if (decimal.TryParse(indexDataItem.Value, out invoiceAmount))
                                {
                                    // Any parsed amount passes this check except decimal.MinValue
                                    // itself.
                                    if (invoiceAmount > decimal.MinValue)
                                        ZugferdInvoiceAmount = invoiceAmount;
                                }

                                break;
                            case "IndexMask.ZugferdInvoiceDate":
                                DateTime zugferdInvoiceDate = default(DateTime);
                                if (DateTimeHelper.TryParse(indexDataItem.Value, out zugferdInvoiceDate))
                                {
                                    if (zugferdInvoiceDate > DateTime.MinValue)
                                        ZugferdInvoiceDate = zugferdInvoiceDate;
                                }

                                break;
                        }
                    }

                    // Each extender receives the whole dictionary and picks out its own keys.
                    foreach (IIndexMaskPresentationExtender indexMaskPresentationExtender in GetActiveExtenders<IIndexMaskPresentationExtender>())
                    {
                        indexMaskPresentationExtender.RestoreIndexData(indexDataAsDictionary);
                    }

                    SuspendWhileCopyingIndexData = false;
                    scope.Done();
                }
            }
        }

        /// <summary>
        /// <see cref="ICompanyMaskPresentation.CreateNewIndexData" />.
        /// </summary>
        public override void CreateNewIndexData(bool withRestore)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, withRestore))
            {
                using (var scope = new TraceScope(CompanyComponent.WorkflowModule.CreateNewIndexData, "Neue Indexdaten erstellen"))
                {
                    // Reset order: base fields first, then each presentation extender, then this
                    // mask's own fields, then the optional restore from the document.
                    base.CreateNewIndexData(withRestore);

                    foreach (var extender in Extenders.Where(e => e is IIndexMaskPresentationExtender))
                    {
                        ((IIndexMaskPresentationExtender) extender).CreateNewIndexData();
                    }

                    // With exactly one company it is preselected, which runs the full
                    // SelectedCompany cascade, including automation unless suspended; otherwise
                    // the company is cleared.
                    if (Companies != null && Companies.Count == 1)
                    {
                        SelectedCompany = Companies[0].Number;
                    }
                    else
                    {
                        SelectedCompany = null;
                    }

                    SelectedBusinessPartner = null;
                    SelectedBusinessPartnerType = null;
                    // The inbound date defaults to today with no time part; the outbound date,
                    // responsible user, notice users and topic start empty.
                    DocumentInboundDate = DateTime.Now.Date;
                    DocumentOutboundDate = null;
                    SelectedDmsUser = null;
                    SelectedNoticeUsers.Clear();
                    Topic = null;
                    // Year and month of assessment default to now: the int is formatted
                    // invariantly and parsed back into a short, so month 3 gives 3.
                    SelectedYearOfAssessment = short.Parse(DateTime.Now.Year.ToString(CultureInfo.InvariantCulture));
                    SelectedMonthOfAssessment = short.Parse(DateTime.Now.Month.ToString(CultureInfo.InvariantCulture));

                    if (withRestore)
                    {
                        if (Document != null)
                        {
                            // Index data of the document's container takes precedence over the
                            // document's own; data that cannot be deserialized yields null and the
                            // restore is skipped.
                            string indexData = Document.Container != null
                                ? Document.Container.IndexData
                                : Document.IndexData;
                            Dictionary<string, string> indexDataAsDictionary = GetIndexDataAsDictionary(indexData);
                            if (indexDataAsDictionary != null)
                            {
                                RestoreIndexData(indexDataAsDictionary);
                            }
                        }
                    }

                    // The baseline is taken after defaults and restore but before e-invoice
                    // processing and automation; PreviousIndexData then snapshots the full state
                    // after e-invoice processing.
                    BaselineIndexData = GetBaselineIndexData();
                    ProcessZUGFeRDResult();

                    PreviousIndexData = StoreIndexData();

                    // Automation without restore runs only when a document was restored and has a
                    // company. When SuspendWhileCopyingIndexData is still set here, automation
                    // with restore runs as well, so both calls can happen.
                    if (withRestore && (Document != null) && !string.IsNullOrEmpty(SelectedCompany))
                    {
                        DoAutomation(false);
                    }

                    if (SuspendWhileCopyingIndexData && !string.IsNullOrEmpty(SelectedCompany))
                    {
                        DoAutomation(true);
                    }

                    scope.Done();
                }
            }
        }

        public void DoAutomationHighlighting()
        {
            FireAutomationHighlightingRequested();
        }

        /// <summary>
        /// Runs company automation extenders for the current document. Nothing happens for
        /// e-invoices, without a document, or without active IIndexMaskAutomationExtenderCompany
        /// extenders.
        /// </summary>
        public void DoAutomation(bool withRestore)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, WorkItem))
            {
                if (IsZugferdInvoice || Document == null)
                {
                    return;
                }

                // isInvoice is true when either the selected area or the selected folder differs
                // from the configured invoice location, and then DoAutomationAfterCompanySelected
                // is called. DoAutomationAfterFilingLocationSelected is called only when both
                // match.
                bool isInvoice = SelectedBereich != InvoiceArea || SelectedOrdner != InvoiceFolder;

                IEnumerable<IIndexMaskAutomationExtenderCompany> automationExtenders =
                    GetActiveExtenders<IIndexMaskAutomationExtenderCompany>();
                if (automationExtenders == null)
                {
                    return;
                }

                // The sequence is materialized once so it is not enumerated twice.
                IList<IIndexMaskAutomationExtenderCompany> extenders = automationExtenders as IList<IIndexMaskAutomationExtenderCompany> ??
                                                                       automationExtenders.ToList();
                if (extenders == null || extenders.Count < 1)
                {
                    return;
                }

                var indexDataChanged = false;
                foreach (IIndexMaskAutomationExtenderCompany extender in extenders)
                {
                    if (isInvoice)
                    {
                        if (extender.DoAutomationAfterCompanySelected(Document, SelectedCompany))
                            indexDataChanged = true;
                    }
                    else
                    {
                        if (extender.DoAutomationAfterFilingLocationSelected(Document, SelectedCompany))
                            indexDataChanged = true;
                    }
                }

                // When restore is requested or any extender reported a change, current values are
                // serialized and fed back. Analyzer data is restored first through the
                // IIndexMaskAutomationExtender extenders, then RestoreIndexData pushes every value
                // through the setters, which raise their change notifications.
                if (withRestore || indexDataChanged)
                {
                    var serializedIndexData = StoreIndexData();
                    // Analyzer data also prefers the container over the document.
                    var serializedAnalyzerData = Document.Container != null
                        ? Document.Container.AnalyzerData
                        : Document.AnalyzerData;
                    var indexDataAsDictionary = GetIndexDataAsDictionary(serializedIndexData);
                    RestoreAnalyzerData(indexDataAsDictionary, serializedAnalyzerData);
                    RestoreIndexData(indexDataAsDictionary);
                }

                // Highlighting is requested whenever automation got past the early returns, even
                // when no extender changed anything.
                DoAutomationHighlighting();
            }
        }

        /// <summary>
        /// Starts the partner-browsing work item; this method does not read any choice back.
        /// </summary>
        public void SelectBusinessPartnerByBrowsing()
        {
            BrowseBusinessPartnerWorkItem workitem =
                WorkItemManager.GetWorkItem<BrowseBusinessPartnerWorkItem>(WorkItem);
            workitem.Run();
        }

        /// <summary>
        /// Returns null when the text cannot be deserialized or has no items; duplicate keys make
        /// ToDictionary throw an ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetIndexDataAsDictionary(string serializedIndexData)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, serializedIndexData))
            {
                using (var scope = new TraceScope(CompanyComponent.WorkflowModule.CreateNewIndexData,
                    "Indexdaten deserialisieren"))
                {
                    SerializedIndexData indexData = DeserializeIndexData(serializedIndexData);
                    if (indexData == null || indexData.IndexDataItems == null)
                    {
                        return null;
                    }

                    scope.Done();
                    return indexData.IndexDataItems.ToDictionary(indexDataItem => indexDataItem.Key,
                        indexDataItem => indexDataItem.Value);
                }
            }
        }

        /// <summary>
        /// Returns without raising a change when no automation extenders are active. Otherwise each
        /// extender gets the index data and the raw analyzer data, and AnalyzerData is announced as
        /// changed once.
        /// </summary>
        private void RestoreAnalyzerData(Dictionary<string, string> indexDataAsDictionary, string serializedAnalyzerData)
        {
            IEnumerable<IIndexMaskAutomationExtender> automationExtenders =
                GetActiveExtenders<IIndexMaskAutomationExtender>();
            IList<IIndexMaskAutomationExtender> extenders = automationExtenders as IList<IIndexMaskAutomationExtender> ??
                                                            automationExtenders.ToList();
            if (extenders.Count < 1)
            {
                return;
            }

            foreach (IIndexMaskAutomationExtender extender in extenders)
            {
                extender.RestoreAnalyzerData(indexDataAsDictionary, serializedAnalyzerData);
            }

            FirePropertyChanged(nameof(AnalyzerData));
        }

        /// <summary>
        /// Base processing runs first and fills ZUGFeRDResult. With a result, the filing location
        /// defaults to the invoice location if it is still empty, and the first Invoice among the
        /// results is used.
        /// </summary>
        protected override void ProcessZUGFeRDResult()
        {
            base.ProcessZUGFeRDResult();

            if (ZUGFeRDResult == null)
            {
                return;
            }

            SetInvoiceArpLocation();

            Invoice invoice = ZUGFeRDResult.Results.Cast<object>()
                .Where(obj => obj is Invoice)
                .Select(obj => obj as Invoice)
                .FirstOrDefault();

            // Only an Info result prefills fields. Company and partner are looked up only when
            // DocTrayPlugInComponentManager.IsBuchungsassistentInstalled is true. The found
            // company is set through SelectedCompany, which runs its full cascade before the
            // partner is searched.
            if (invoice != null && invoice.ResultType == Torderel.Framework.ServiceBus.Crosscut.ResultType.Info)
            {
                IOcrAccountingInfo ocrAccountingInfo = null;
                if (DocTrayPlugInComponentManager.IsBuchungsassistentInstalled)
                {
                    string companyNumber = ZugferdManager.FindCompany(ZUGFeRDResult, SelectedCompany);
                    if (!string.IsNullOrWhiteSpace(companyNumber))
                    {
                        SelectedCompany = companyNumber;
                        ocrAccountingInfo = FindBusinessPartner(invoice, companyNumber);
                    }

                    // companyNumber can still be empty when no company was found, but then
                    // ocrAccountingInfo stays null and this branch is skipped.
                    if (ocrAccountingInfo != null)
                    {
                        SelectBusinessPartner(ocrAccountingInfo.Account, companyNumber);
                    }
                }

                ShowInvoiceInfoOnIndexMask(invoice, ocrAccountingInfo);
            }
        }

        /// <summary>
        /// Writes invoice number, date and amount into the accounting extender only when all three
        /// are still empty. Impersonal account, cost center and cost unit are written only when all
        /// three are empty, so values already entered are never partly overwritten.
        /// </summary>
        private void ShowInvoiceInfoOnIndexMask(Invoice invoice,
            IOcrAccountingInfo ocrAccountingInfo)
        {
            AccountingExtender accountingExtender = null;
            // If several presentation extenders carry the accounting key, the last one that is an
            // AccountingExtender is used.
            foreach (IIndexMaskPresentationExtender extender in Extenders.OfType<IIndexMaskPresentationExtender>()
                .Where(extender => extender.Key == "ProgramPart.CompanyAccounting"))
            {
                accountingExtender = extender as AccountingExtender;
            }

            if (accountingExtender != null)
            {
                if (!accountingExtender.InvoiceAmount.HasValue && accountingExtender.InvoiceNumber == null &&
                    !accountingExtender.InvoiceDate.HasValue)
                {
                    Tracer.Information(TraceCategory, "ZUGFERD Rechnungsnummer: " + invoice.NumberFormatted);

                    // Only EUR amounts are taken, converted from decimal to double.
                    if (invoice.AmountFormatted != null && invoice.AmountFormatted.Value > decimal.MinValue &&
                        invoice.AmountFormatted.Currency == "EUR")
                    {
                        accountingExtender.InvoiceAmount = (double) invoice.AmountFormatted.Value;
                    }

                    if (!string.IsNullOrWhiteSpace(invoice.NumberFormatted))
                    {
                        accountingExtender.InvoiceNumber = invoice.NumberFormatted;
                    }

                    if (invoice.InvoiceDateFormatted > DateTime.MinValue)
                    {
                        accountingExtender.InvoiceDate = invoice.InvoiceDateFormatted;
                    }
                }
            }

            if (ocrAccountingInfo != null && accountingExtender != null &&
                accountingExtender.SelectedImpersonalAccount == null && accountingExtender.SelectedCostCenter == null &&
                accountingExtender.SelectedCostUnit == null)
            {
                if (!string.IsNullOrWhiteSpace(ocrAccountingInfo.ImpersonalAccount))
                {
                    accountingExtender.SelectedImpersonalAccount = ocrAccountingInfo.ImpersonalAccount;
                }

                if (!string.IsNullOrWhiteSpace(ocrAccountingInfo.CostCenter))
                {
                    accountingExtender.SelectedCostCenter = ocrAccountingInfo.CostCenter;
                }

                if (!string.IsNullOrWhiteSpace(ocrAccountingInfo.CostUnit))
                {
                    accountingExtender.SelectedCostUnit = ocrAccountingInfo.CostUnit;
                }
            }
        }

        /// <summary>
        /// Looks up an account only when no partner is selected yet and the seller has tax
        /// registrations. The last registration of type VA and the last of type FC are kept; when
        /// both are blank, no query is made.
        /// </summary>
        private IOcrAccountingInfo FindBusinessPartner(Invoice invoice, string companyNumber)
        {
            if (SelectedBusinessPartner == null)
            {
                if (invoice.Seller?.TaxRegistrations != null)
                {
                    string fcReference = string.Empty;
                    string vaReference = string.Empty;
                    foreach (TaxRegistration taxReg in invoice.Seller.TaxRegistrations)
                    {
                        switch (taxReg.Type)
                        {
                            case "VA":
                                vaReference = taxReg.Value;
                                break;
                            case "FC":
                                fcReference = taxReg.Value;
                                break;
                        }
                    }

                    if (string.IsNullOrWhiteSpace(fcReference) && string.IsNullOrWhiteSpace(vaReference))
                    {
                        return null;
                    }

                    return DmsBaDataAccess.ReadAccountForTaxInformation(fcReference, vaReference, companyNumber);
                }
            }

            return null;
        }

        /// <summary>
        /// Prefers the first loaded partner with the given number and company. Otherwise the
        /// partner is read from the DMS, added to the list and selected; a partner the DMS does not
        /// return leaves the selection cleared.
        /// </summary>
        private void SelectBusinessPartner(string businessPartnerNr, string companyNr)
        {
            if (string.IsNullOrWhiteSpace(businessPartnerNr))
            {
                return;
            }

            IEnumerable<IDmsBaseField> candidates = BusinessPartners.Where(businessPartner =>
                businessPartner.Number == businessPartnerNr && businessPartner.MandantNr == companyNr);

            string id = null;
            foreach (IDmsBaseField candidate in candidates)
            {
                id = candidate.ID;
                break;
            }

            if (string.IsNullOrEmpty(id))
            {
                IBusinessPartner partner = DmsDataAccess.ReadSpecifiedBusinessPartner(companyNr, businessPartnerNr);
                SetSelectedBusinessPartner(partner);
            }
            else
            {
                SelectedBusinessPartner = id;
            }
        }

        /// <summary>
        /// Defaults area, folder and register to the configured invoice tokens, but only when
        /// neither area nor folder is set. Exceptions are traced and swallowed unless
        /// DocTrayExceptionHelper classifies them as system exceptions, which are rethrown.
        /// </summary>
        private void SetInvoiceArpLocation()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SelectedBereich) && string.IsNullOrWhiteSpace(SelectedOrdner))
                {
                    SelectedBereich = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceArea}");
                    SelectedOrdner = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceFolder}");
                    SelectedRegister = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceRegister}");
                }
            }
            catch (Exception ex)
            {
                Tracer.Information(TraceCategory, "Bereichsauswahl auf 1-101 war nicht möglich");
                if (DocTrayExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
        }

        #region filing plan

        /// <summary>
        /// Empty filters request the full folder list; the register list below is requested the
        /// same way.
        /// </summary>
        private void ProvideAllFolders()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveFoldersUnfiltered"] =
                    DmsDataAccess.ReadOrdner(string.Empty);
            }
        }

        private void ProvideAllRegisters()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveRegistersUnfiltered"] =
                    DmsDataAccess.ReadRegister(string.Empty, string.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Highlights the invoice date, number and EUR amount on the viewer with exact confidence;
        /// missing fields are left out of the list.
        /// </summary>
        protected override void ShowInvoiceInfoOnViewer(Invoice invoice)
        {
            IList<ViewerGeometry> areas = new List<ViewerGeometry>();

            if (invoice.InvoiceDateFormatted > DateTime.MinValue)
            {
                var item = new ViewerGeometry
                {
                    Key = "Rechnungsdatum",
                    Value = DateTimeHelper.ToDmsDateString(invoice.InvoiceDateFormatted),
                    Confidence = ViewerConfidence.Exact
                };

                areas.Add(item);
            }

            if (!string.IsNullOrWhiteSpace(invoice.NumberFormatted))
            {
                var item = new ViewerGeometry
                {
                    Key = "Rechnungsnummer",
                    Value = invoice.NumberFormatted,
                    Confidence = ViewerConfidence.Exact
                };

                areas.Add(item);
            }

            if (invoice.AmountFormatted != null && invoice.AmountFormatted.Value > decimal.MinValue &&
                invoice.AmountFormatted.Currency == "EUR")
            {
                // Cloning avoids changing the shared culture object, which can also be read-only.
                // With the symbol blanked, the currency pattern gives grouping and decimals only,
                // so 1234.5 under de-DE becomes 1.234,50 after trimming.
                NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
                info = (NumberFormatInfo) info.Clone();
                info.CurrencySymbol = string.Empty;
                string amount = invoice.AmountFormatted.Value.ToString("C", info).Trim();
                var item = new ViewerGeometry
                {
                    Key = "Rechnungsbetrag",
                    Value = amount,
                    Confidence = ViewerConfidence.Exact
                };

                areas.Add(item);
            }

            DocTrayViewerManager.HighlightAreas(areas);
        }

        #region Geschaeftspartner

        /// <summary>
        /// Rebuilds the bound partner list for the selected company and type. The list is filled
        /// with change events off and reset once in finally, so listeners get a single reset even
        /// if filling fails.
        /// </summary>
        public void RefreshBusinessPartners(string searchString)
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                using (var scope = new TraceScope(WorkflowModule.CreateNewIndexData, "RefreshBusinessPartners"))
                {
                    // Nothing is loaded without a company or while the partner panel is hidden, so
                    // the list keeps its previous content.
                    if (string.IsNullOrWhiteSpace(SelectedCompany) || !BusinessPartnersVisible)
                    {
                        return;
                    }

                    AddBusinessPartnersForCompany(SelectedCompany, searchString);
                    IList<IDmsBaseField> businessPartners =
                        BuildBusinessPartnerList(SelectedCompany, SelectedBusinessPartnerType);
                    // The same BindingList instance is kept and refilled rather than replaced.
                    BindingList<IDmsBaseField> businessPartnersBindingList = BusinessPartners;
                    if (businessPartners != null)
                    {
                        try
                        {
                            businessPartnersBindingList.RaiseListChangedEvents = false;
                            businessPartnersBindingList.Clear();
                            foreach (IDmsBaseField businessPartner in businessPartners)
                            {
                                businessPartnersBindingList.Add(businessPartner);
                            }
                        }
                        finally
                        {
                            businessPartnersBindingList.RaiseListChangedEvents = true;
                            businessPartnersBindingList.ResetBindings();
                        }
                    }
                    else
                    {
                        businessPartnersBindingList.Clear();
                    }

                    // The list is published in both the work item state and the root work item
                    // state under fixed keys.
                    WorkItem.State["PeldeRel.Dokumentekorb.Presentation.StateKey.BusinessPartnerBinding"] =
                        businessPartnersBindingList;

                    // After a plain reload, the current selection is re-checked against the new
                    // list and announced; a search leaves the selection untouched.
                    if (string.IsNullOrEmpty(searchString))
                    {
                        SetSelectedBusinessPartner(_selectedBusinessPartner);
                        FirePropertyChanged(nameof(SelectedBusinessPartner));
                    }

                    WorkItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.BusinessPartners"] =
                        businessPartnersBindingList;
                    scope.Done();
                }
            }
        }

        /// <summary>
        /// Adds the partner to the list when its ID is not there yet, then selects it; a null
        /// partner clears the selection.
        /// </summary>
        public void SetSelectedBusinessPartner(IBusinessPartner partner)
        {
            var id = partner?.ID;
            if ((partner != null) && !HasPartner(id))
            {
                BusinessPartners.Add(partner);
            }

            SelectedBusinessPartner = id;
        }

        /// <summary>
        /// Keeps an ID already in the list. Otherwise the partner is read from the DMS and accepted
        /// only if its company number equals the selected company's, ignoring case, and it fits the
        /// type filter or no type is set. In every other case, including a null or empty id, the
        /// selection becomes null.
        /// </summary>
        private void SetSelectedBusinessPartner(string id)
        {
            if (HasPartner(id))
            {
                SelectedBusinessPartner = id;
            }
            else if (!string.IsNullOrEmpty(id))
            {
                IMandant selectedCompany = SelectedCompanyObject;
                if (selectedCompany != null)
                {
                    IBusinessPartner partner = DmsDataAccess.ReadSpecifiedBusinessPartnerById(id);
                    if (partner != null &&
                        string.Compare(partner.MandantNr, selectedCompany.Number, StringComparison.OrdinalIgnoreCase) ==
                        0)
                    {
                        if (string.IsNullOrEmpty(SelectedBusinessPartnerType) ||
                            partner.Satzart == SelectedBusinessPartnerType)
                        {
                            BusinessPartners.Add(partner);
                        }
                        else
                        {
                            id = null;
                        }
                    }
                    else
                    {
                        id = null;
                    }
                }
                else
                {
                    id = null;
                }
            }

            SelectedBusinessPartner = id;
        }

        /// <summary>
        /// Linear search by ID; blank ids are never found.
        /// </summary>
        private bool HasPartner(string id)
        {
            if (!string.IsNullOrWhiteSpace(id))
            {
                bool hasId = false;
                foreach (IDmsBaseField partner in BusinessPartners)
                {
                    if (partner.ID == id)
                    {
                        hasId = true;
                        break;
                    }
                }

                return hasId;
            }

            return false;
        }

        /// <summary>
        /// Without optimized mode, a company is loaded once and then served from
        /// BusinessPartnerDictionary. In optimized mode every call reloads: the bound list is
        /// cleared and each type is queried for TopN hits, by search string when one is given.
        /// </summary>
        private void AddBusinessPartnersForCompany(string companyNumber, string searchString)
        {
            using (var scope = new TraceScope(WorkflowModule.CreateNewIndexData, "AddBusinessPartnersForCompany"))
            {
                if (!UseOptimizedBusinessPartnersForCompany &&
                    BusinessPartnerDictionary.ContainsKey(companyNumber))
                {
                    return;
                }

                if (UseOptimizedBusinessPartnersForCompany)
                {
                    BusinessPartners.Clear();
                }

                if (!BusinessPartnerDictionary.ContainsKey(companyNumber))
                {
                    BusinessPartnerDictionary.Add(companyNumber, new Dictionary<string, IList<IDmsBaseField>>());
                }

                // The type IDs are copied to a list before iterating; blank IDs are skipped.
                foreach (string type in BusinessPartnerTypes.Select(item => item.ID).ToList())
                {
                    if (!string.IsNullOrWhiteSpace(type))
                    {
                        IList<IDmsBaseField> partners = null;
                        if (UseOptimizedBusinessPartnersForCompany && !string.IsNullOrWhiteSpace(searchString))
                        {
                            partners = DmsDataAccess.ReadBusinessPartnerTopNBySearchString(TopN,
                                searchString,
                                companyNumber,
                                type);
                        }
                        else
                        {
                            partners = DmsDataAccess.ReadBusinessPartner(TopN,
                                companyNumber,
                                type);
                        }

                        // Existing lists are cleared and refilled in place, so a list handed out
                        // earlier by BuildBusinessPartnerList shows the new content.
                        if (!BusinessPartnerDictionary[companyNumber].ContainsKey(type))
                        {
                            BusinessPartnerDictionary[companyNumber].Add(type, partners);
                        }
                        else
                        {
                            IList<IDmsBaseField> partnersExistingList = BusinessPartnerDictionary[companyNumber][type];
                            partnersExistingList.Clear();
                            foreach (IDmsBaseField partner in partners)
                            {
                                partnersExistingList.Add(partner);
                            }
                        }
                    }
                }

                scope.Done();
            }
        }

        public bool UseOptimizedBusinessPartnersForCompany
        {
            get { return _useOptimizedBusinessPartnersForCompany; }
            set
            {
                if (_useOptimizedBusinessPartnersForCompany != value)
                {
                    using (Tracer.TraceMethod(Level.Normal, TraceCategory, this, value))
                    {
                        _useOptimizedBusinessPartnersForCompany = value;
                        FirePropertyChanged(nameof(UseOptimizedBusinessPartnersForCompany));
                    }
                }
            }
        }

        /// <summary>
        /// Read once from the DMS; supplies UseOptimizedDisplay, the threshold and TopN.
        /// </summary>
        private IQueryConfiguration BusinessPartnersQueryConfiguration
        {
            get
            {
                if (_businessPartnersQueryConfiguration == null)
                {
                    using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
                    {
                        _businessPartnersQueryConfiguration = DmsDataAccess.GetBusinessPartnersConfiguration();
                        Tracer.SetMethodReturnValue(_businessPartnersQueryConfiguration);
                    }
                }

                return _businessPartnersQueryConfiguration;
            }
        }

        /// <summary>
        /// The configured batch size in optimized mode; otherwise 0 is passed to
        /// ReadBusinessPartner.
        /// </summary>
        public int TopN
        {
            get
            {
                if (UseOptimizedBusinessPartnersForCompany)
                {
                    return BusinessPartnersQueryConfiguration.TopN;
                }

                return 0;
            }
        }

        /// <summary>
        /// Requires AddBusinessPartnersForCompany to have run for the company, since the all-types
        /// branch indexes the dictionary directly and would throw KeyNotFoundException otherwise.
        /// With a known type, the cached list itself is returned.
        /// </summary>
        private IList<IDmsBaseField> BuildBusinessPartnerList(string companyNumber, string businessPartnerType)
        {
            using (var scope = new TraceScope(WorkflowModule.CreateNewIndexData, "BuildBusinessPartnerList"))
            {
                IList<IDmsBaseField> businessPartners;
                if (!string.IsNullOrWhiteSpace(businessPartnerType) &&
                    BusinessPartnerDictionary.ContainsKey(companyNumber) &&
                    BusinessPartnerDictionary[companyNumber].ContainsKey(businessPartnerType))
                {
                    businessPartners = BusinessPartnerDictionary[companyNumber][businessPartnerType];
                }
                else
                {
                    businessPartners = new List<IDmsBaseField>();
                    bool emptyAdded = false;
                    // Merges all types for the company and keeps only the first entry with a blank
                    // ID. Example: two types whose lists each start with a blank entry give one
                    // blank entry followed by both types' partners.
                    foreach (var partners in BusinessPartnerDictionary[companyNumber].Values)
                    {
                        foreach (var businessPartner in partners)
                        {
                            if (!(string.IsNullOrWhiteSpace(businessPartner.ID) && emptyAdded))
                            {
                                businessPartners.Add(businessPartner);
                                if (string.IsNullOrWhiteSpace(businessPartner.ID))
                                {
                                    emptyAdded = true;
                                }
                            }
                        }
                    }
                }

                scope.Done();
                return businessPartners;
            }
        }

        /// <summary>
        /// Aligns the type filter with the selected partner's Satzart, or clears it; any change
        /// reloads the partner list through the type setter.
        /// </summary>
        private void RefreshBusinessPartnerType()
        {
            using (var scope = new TraceScope(WorkflowModule.CreateNewIndexData, "RefreshBusinessPartnerType"))
            {
                if (SelectedBusinessPartnerObject != null)
                {
                    SelectedBusinessPartnerType = SelectedBusinessPartnerObject.Satzart;
                }
                else
                {
                    SelectedBusinessPartnerType = null;
                }

                scope.Done();
            }
        }

        #endregion

        /// <summary>
        /// Captures the defaulted values of a new document: inbound date, assessment month and
        /// year, and document state, plus the base class's e-invoice items.
        /// </summary>
        private SerializedIndexData GetBaselineIndexData()
        {
            var baselineIndexData = new SerializedIndexData();

            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentInboundDate",
                DateTimeHelper.ToDeString(DocumentInboundDate)));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.MonthOfAssessment",
                SelectedMonthOfAssessment.ToString()));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.YearOfAssessment",
                SelectedYearOfAssessment.ToString()));
            baselineIndexData.IndexDataItems.Add(new IndexDataItem("IndexMask.DocumentState",
                SelectedDocumentStatus));

            AddBaseLineZUGFeRDInfos(baselineIndexData);

            return baselineIndexData;
        }

        #region filing configurations

        /// <summary>
        /// Translates the selected area, folder and register IDs into their descriptions and asks
        /// the configuration manager for the matching filing configuration; unknown or missing IDs
        /// pass null.
        /// </summary>
        private void UpdateFilingPlan()
        {
            string bereichName = null;
            if (SelectedBereich != null)
            {
                IBereich bereich = Bereich.FirstOrDefault(a => a.ID == SelectedBereich);
                if (bereich != null)
                {
                    bereichName = bereich.Description;
                }
            }

            string ordnerName = null;
            if (SelectedOrdner != null)
            {
                IOrdner ordner = Ordner.FirstOrDefault(a => a.ID == SelectedOrdner);
                if (ordner != null)
                {
                    ordnerName = ordner.Description;
                }
            }

            string registerName = null;
            if (SelectedRegister != null)
            {
                IRegister register = Register.FirstOrDefault(a => a.ID == SelectedRegister);
                if (register != null)
                {
                    registerName = register.Description;
                }
            }

            SelectedFilingConfiguration = CompanyConfigurationManager.GetFilingPlanMapping(bereichName,
                ordnerName, registerName);
        }

        /// <summary>
        /// Set only by UpdateFilingPlan in this class; a change is raised only for a different
        /// value.
        /// </summary>
        public string SelectedFilingConfiguration
        {
            get => _selectedFilingConfiguration;
            set
            {
                if (_selectedFilingConfiguration != value)
                {
                    _selectedFilingConfiguration = value;
                    FirePropertyChanged(nameof(SelectedFilingConfiguration));
                }
            }
        }

        #endregion

        /// <summary>
        /// <see cref="ICompanyMaskPresentation.BuildCompanyArchiveData" />.
        /// </summary>
        public Dictionary<string, string> BuildCompanyArchiveData(Guid? documentGuid)
        {
            // Builds the attribute map for archiving. Keys are added with Dictionary.Add, so an
            // extender returning a key already present throws; the exception is traced and
            // rethrown.
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                Dictionary<string, string> result = null;

                try
                {
                    result = new Dictionary<string, string>();

                    IMandant mandant = SelectedCompanyObject;

                    IBusinessPartner businessPartner = SelectedBusinessPartnerObject;

                    if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Normal, TraceCategory))
                    {
                        Tracer.Verbose(TraceCategory, "BuildCompanyArchiveData  FilteredBusinessPartner ID: {0}",
                            businessPartner != null ? businessPartner.ID : null);
                    }

                    short? jahr = SelectedYearOfAssessment;
                    short? monat = SelectedMonthOfAssessment;
                    DateTime? inDatum = DocumentInboundDate;
                    DateTime? outDatum = DocumentOutboundDate;
                    IBereich area = Bereich.FirstOrDefault(b => b.ID == SelectedBereich);
                    IOrdner folder = Ordner.FirstOrDefault(o => o.ID == SelectedOrdner);
                    IRegister register = Register.FirstOrDefault(r => r.ID == SelectedRegister);
                    string topic = Topic;
                    string noticeUser = SelectedNoticeUsersAsString;
                    IDocumentStatus status = DocumentStatus.FirstOrDefault(ds => ds.ID == SelectedDocumentStatus);
                    IBenutzer dmsBenutzer = DmsUsers.FirstOrDefault(e => e.ID == SelectedDmsUser);

                    ProviderBase.AddGuid(documentGuid, result);

                    if (mandant != null)
                    {
                        result.Add("MANDANT_ID", mandant.ID);
                        result.Add("MANDANT_NR", mandant.Number);
                        result.Add("MANDANT_BEZ", mandant.Description);
                    }

                    if (businessPartner != null)
                    {
                        result.Add("DEBKRED_NR", businessPartner.Number);
                        result.Add("DEBKRED_BEZ", businessPartner.Description);
                        result.Add("DEBKRED_CHECK", businessPartner.Satzart);
                    }

                    // Year and month are written only when set; each date adds its DMS date string
                    // plus a check flag of 1.
                    if (jahr != null)
                        result.Add("VJ", Convert.ToString(jahr));
                    if (monat != null)
                        result.Add("VM", Convert.ToString(monat));

                    if (inDatum.HasValue)
                    {
                        result.Add("PE_CHECK", Convert.ToString(1));
                        result.Add("PE_DATUM", DateTimeHelper.ToDmsDateString(DocumentInboundDate));
                    }

                    if (outDatum.HasValue)
                    {
                        result.Add("PA_CHECK", Convert.ToString(1));
                        result.Add("PA_DATUM", DateTimeHelper.ToDmsDateString(DocumentOutboundDate));
                    }

                    // Area keys are always present and empty when no area matches; folder and
                    // register keys are added only when the match has a description.
                    result.Add("ARP_BEREICH_ID", area != null ? area.ID : string.Empty);
                    result.Add("ARP_BEREICH_BEZ", area != null ? area.Description_Dms : string.Empty);
                    if (folder != null)
                    {
                        if (!string.IsNullOrEmpty(folder.Description))
                        {
                            result.Add("ARP_ORDNER_ID", folder != null ? folder.ID : string.Empty);
                            result.Add("ARP_ORDNER_BEZ", folder != null ? folder.Description : string.Empty);
                        }
                    }

                    if (register != null)
                    {
                        if (!string.IsNullOrEmpty(register.Description))
                        {
                            result.Add("ARP_REGISTER_ID", register.ID);
                            result.Add("ARP_REGISTER_BEZ", register.Description);
                        }
                    }

                    result.Add("DOKU_STATUS", status != null ? status.Description : string.Empty);

                    if (ReminderDate != null)
                    {
                        result.Add("WV_DATUM", DateTimeHelper.ToDmsDateString(ReminderDate));
                        result.Add("WV_CHECK", "1");
                    }

                    // BETREFF is added even when the topic is null. The responsible user is
                    // written as number and long name, and the informed users as the
                    // semicolon-joined string.
                    result.Add("BETREFF", topic);
                    result.Add("ERLEDIGUNG_PNR", dmsBenutzer != null ? Convert.ToString(dmsBenutzer.Number) : string.Empty);
                    result.Add("ERLEDIGUNG_BEZ", dmsBenutzer != null ? dmsBenutzer.Longname : string.Empty);
                    result.Add("KENNTNIS_BEZ", noticeUser);
                    ProviderBase.AddAttributesCreationDateTime(result);

                    foreach (KeyValuePair<string, string> item in GetActiveExtenders<IIndexMaskPresentationExtender>()
                        .Select(presentationExtender => presentationExtender.GetArchiveData()).SelectMany(
                            extenderPropertyList => extenderPropertyList))
                    {
                        result.Add(item.Key, item.Value);
                    }

                    Tracer.SetMethodReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    Tracer.Error(TraceCategory, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Matches types implementing T directly or through inheritance, since GetInterfaces
        /// returns all implemented interfaces.
        /// </summary>
        private static IList<Type> GetRegisteredTypes<T>(ITypeCatalog typeCatalog)
        {
            return typeCatalog.GetRegisteredTypes().Where(t => t.GetInterfaces().Contains(typeof(T))).ToList();
        }

        /// <summary>
        /// Each type is created through the work item; instances that are not IExtender are created
        /// but not added.
        /// </summary>
        private void AddExtenders(WorkItem workItem, IList<Type> extenders)
        {
            foreach (IExtender extender in
                extenders.Select(ext => workItem.Items.AddNew(ext)).OfType<IExtender>())
            {
                AddExtender(extender);
            }
        }

        /// <summary>
        /// Area and register changes only refresh the filing configuration. A folder change also
        /// runs automation with restore when area and folder both equal the invoice location and no
        /// restore is in progress, so only a folder change completing the invoice location triggers
        /// it.
        /// </summary>
        private void CompanyMaskPresentation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SelectedBereich):
                case nameof(SelectedRegister):
                    UpdateFilingPlan();
                    return;
                case nameof(SelectedOrdner):
                    break;
                default:
                    return;
            }

            UpdateFilingPlan();

            if (SelectedBereich == InvoiceArea &&
                SelectedOrdner == InvoiceFolder &&
                !SuspendWhileCopyingIndexData)
            {
                DoAutomation(true);
            }
        }

        /// <summary>
        /// Becoming visible resets the extender's index data and records its key; becoming
        /// invisible removes the key. The base handler runs for every property.
        /// </summary>
        protected override void ExtenderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible")
            {
                IIndexMaskPresentationExtender extender = sender as IIndexMaskPresentationExtender;

                if (extender != null && extender.Visible)
                {
                    extender.CreateNewIndexData();
                    VisibleExtenders.Add(extender.Key);
                }
                else if (extender != null && !extender.Visible && VisibleExtenders.Contains(extender.Key))
                {
                    VisibleExtenders.Remove(extender.Key);
                }

                FirePropertyChanged(nameof(VisibleExtenders));
            }

            base.ExtenderPropertyChanged(sender, e);
        }

        #region events

        /// <summary>
        /// Handler für die Eventpublikation <see cref="AutomationHighlightingRequested" />.
        /// </summary>
        [EventPublication("PeldeRel.Dokumentekorb.EventKey.AutomationHighlightingRequested", PublicationScope.Global)]
        public event EventHandler<EventArgs> AutomationHighlightingRequested;

        /// <summary>
        /// Before index data is copied to another document, the fields of controls that are not
        /// sticky in any listed program part configuration are removed from e.Data, so only sticky
        /// values carry over.
        /// </summary>
        [EventSubscription("Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals.EventKeys.BeforeCopyIndexData", ThreadOption.UserInterface)]
        public void CompanyMaskPresentation_BeforeCopyIndexData(object sender,
            DataEventArgs<IDictionary<string, string>> e)
        {
            var doNotCopyFields = new List<string>();

            // ----- Archiv

            AddNotStickiesOfProgramPart("ProgramPart.CompanyArchive",
                "26AA060A-5AAD-4FEE-B164-00D5A198FCFB", ref doNotCopyFields);


            // ----- Buchungsassistent

            AddNotStickiesOfProgramPart("ProgramPart.CompanyAccounting",
                "445F473F-26E8-4BAA-8BE4-77D72B67C7B0", ref doNotCopyFields);

            // ----- Lohnabrechnung

            AddNotStickiesOfProgramPart("ProgramPart.CompanyHumanResources",
                "607044F6-C03D-40AA-B31D-A008BB1CFFB7", ref doNotCopyFields);

            // ----- Vertragsverwaltung

            AddNotStickiesOfProgramPart("ProgramPart.CompanyContracts",
                "72D22FEA-B169-464B-ACC3-7FC3CFA04D8F", ref doNotCopyFields);

            // ----- Artikelverwaltung

            AddNotStickiesOfProgramPart("ProgramPart.CompanyProducts",
                "3FB12EB6-A82D-4F05-A7BE-4AEC9E43AE40", ref doNotCopyFields);

            // ----- Auftragserfassung

            AddNotStickiesOfProgramPart("ProgramPart.CompanyOrderRecords",
                "2B0C1659-0547-4CF1-9F09-13E0484FEC53", ref doNotCopyFields);

            // ----- Auftragsbestand

            AddNotStickiesOfProgramPart("ProgramPart.CompanyOrderManagement",
                "6B8AFEDF-E3AF-4E85-B4B5-ABBB63907843", ref doNotCopyFields);

            // ----- Auftragsabwicklung

            AddNotStickiesOfProgramPart("ProgramPart.CompanyOrderProcessing",
                "0A95A4A2-836C-4137-9982-43B6CFF40337", ref doNotCopyFields);

            // Only keys actually present are removed.
            foreach (string field in doNotCopyFields.Where(field => e.Data.ContainsKey(field)))
            {
                e.Data.Remove(field);
            }
        }

        /// <summary>
        /// Collects the index data keys mapped to every non-sticky control of the given
        /// configuration; a missing configuration adds nothing.
        /// </summary>
        private void AddNotStickiesOfProgramPart(string programPart, string key, ref List<string> doNotCopyFields)
        {
            var archiveConfiguration = MaskConfigurationManager.GetConfiguration(programPart, key);

            if (archiveConfiguration?.ControlConfiguration != null)
            {
                foreach (var control in archiveConfiguration.ControlConfiguration.Values.Where(control => !control.Sticky))
                {
                    doNotCopyFields.AddRange(
                        PanelToIndexDataMapper
                            .GetIndexDataItems(control.AssociatedControl));
                }
            }
        }

        /// <summary>
        /// Diese Methode ist die Publikation des Events <see cref="AutomationHighlightingRequested" />.
        /// </summary>
        private void FireAutomationHighlightingRequested()
        {
            using (Tracer.TraceMethod(Level.Normal, TraceCategory, this))
            {
                // The handler is copied to a local first, so an unsubscribe between the null check
                // and the call cannot cause a NullReferenceException.
                EventHandler<EventArgs> handler = AutomationHighlightingRequested;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handler für das Event NewFulltextForActiveDocument.
        /// </summary>
        [EventSubscription("PeldeRel.Fred.ClientBase.FredEventKeys.NewFulltextForActiveDocument", ThreadOption.UserInterface)]
        public void NewFulltextForActiveDocument(object sender, EventArgs e)
        {
            // New full text for the active document reruns automation with restore, subject to
            // DoAutomation's early returns.
            DoAutomation(true);
        }

        #endregion
    }
}
