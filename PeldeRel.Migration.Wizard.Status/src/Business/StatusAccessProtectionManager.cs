/*
 * Builds the access-protection part of the status report. GetAccessProtectionStatistics loads the
 * rule list from the import folder under the active data path when the rules file exists. It
 * counts the rules into four fixed categories, keeps only categories with a nonzero count, and
 * pairs that list with the protection confirmations. GetAccessProtectionHintsStatus filters all
 * confirmations down to five known keys and turns each into a display entry with a localized text,
 * a user name and a German-formatted timestamp. Every collaborator and both key-to-text maps are
 * created on first use and cached in fields.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Status.Business
{
    /// <summary>
    /// Registered as the IStatusAccessProtectionManager service; the constructor receives the
    /// WorkItem, and every other dependency is looked up through it on first use.
    /// </summary>
    [Service(typeof(IStatusAccessProtectionManager))]
    public class StatusAccessProtectionManager : IStatusAccessProtectionManager
    {
        /// <summary>
        /// The fixed German culture makes the "G" format in the hints always produce a
        /// day.month.year date with 24-hour time, whatever culture the machine runs under.
        /// </summary>
        private readonly DateTimeFormatInfo dateTimeFormat = new CultureInfo("de-DE").DateTimeFormat;

        private const string ImportFolder = "import";
        private readonly WorkItem _workItem;
        /// <summary>
        /// Backing store for AclRules; it stays null until the property is first read or set.
        /// </summary>
        private IList<AclRuleEntry> _aclRules;

        [InjectionConstructor]
        public StatusAccessProtectionManager([ServiceDependency] WorkItem workItem)
        {
            // This must be assigned before ImportPath is computed, because SystemManager resolves
            // itself through _workItem.
            _workItem = workItem;
            // ImportPath is fixed at construction, while AclRulesFilename reads ActiveDataPath
            // again on every access.
            ImportPath = Path.Combine(SystemManager.ActiveDataPath, ImportFolder);
        }

        private string AclRulesFilename
        {
            // Full path of AclRules.xml inside the import folder; whether this file exists decides
            // if rules are loaded at all.
            get { return Path.Combine(SystemManager.ActiveDataPath, ImportFolder, "AclRules.xml"); }
        }

        /// <summary>
        /// Lazy lookup: the service is fetched from the work item on first use and cached in its
        /// backing field below, and the service properties that follow use the same pattern.
        /// </summary>
        private ISystemManager SystemManager
        {
            get { return _systemManager ?? (_systemManager = _workItem.Services.Get<ISystemManager>(true)); }
        }

        private IUserManager UserManager
        {
            get { return _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true)); }
        }

        private IMigrationLogger MigrationLogger
        {
            get
            {
                return _migrationLogger ?? (_migrationLogger = _workItem.Services.Get<IMigrationLogger>(true));
            }
        }

        private IMigrationRequirementsWorkItem MigrationRequirementsWorkItem
        {
            get
            {
                return _migrationRequirementsWorkItem ??
                       (_migrationRequirementsWorkItem = _workItem.Services.Get<IMigrationRequirementsWorkItem>(true));
            }
        }

        private IConfirmationsManager ConfirmationsManager
        {
            get
            {
                return _confirmationsManager ??
                       (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));
            }
        }

        private IPostMigrationWorkItem PostMigrationWorkItem
        {
            get
            {
                return _postMigrationWorkItem ?? (_postMigrationWorkItem = _workItem.Services.Get<IPostMigrationWorkItem>(true));
            }
        }

        private IResourceDataManager StatusResourceManager
        {
            get
            {
                return _statusResourceManager ??
                       (_statusResourceManager = _workItem.Services.Get<IResourceDataManager>(true));
            }
        }

        private IMigrationWizardResourceManager WizardResourceManager
        {
            get
            {
                return _wizardResourceManager ?? (_wizardResourceManager = _workItem.Services.Get<IMigrationWizardResourceManager>());
            }
        }

        /// <summary>
        /// Maps each confirmation key to its localized checkbox text and is built on first use; it
        /// holds every key that GetAccessProtectionSpecificConfirmations lets through, so the
        /// indexer in GetAccessProtectionHintsStatus always finds its key.
        /// </summary>
        private Dictionary<string, string> MappingConfirmationKeyToExplanation
        {
            get
            {
                return _mappingConfirmationKeyToExplanation ??
                       (_mappingConfirmationKeyToExplanation = CreateMappingConfirmationKeyToExplanationText());
            }
        }

        /// <summary>
        /// Localized display name for each category, built on first use and read for every category
        /// passed to CreateAccessProtectionStatistic.
        /// </summary>
        private Dictionary<AccessProtectionAclCategory, string> MappingAccessProtectionCategoryToExplanation
        {
            get
            {
                return _mappingAccessProtectionCategoryToExplanation ??
                       (_mappingAccessProtectionCategoryToExplanation =
                           CreateMappingAccessProtectionCategoryToExplanationText());
            }
        }

        /// <summary>
        /// Set only in the constructor and handed to MigrationLogger at the start of each
        /// statistics run.
        /// </summary>
        private string ImportPath { get; }

        private ISystemManager _systemManager;
        private IUserManager _userManager;
        private IMigrationRequirementsWorkItem _migrationRequirementsWorkItem;
        private IConfirmationsManager _confirmationsManager;
        private IMigrationLogger _migrationLogger;
        private IPostMigrationWorkItem _postMigrationWorkItem;
        private IResourceDataManager _statusResourceManager;
        private IMigrationWizardResourceManager _wizardResourceManager;
        private Dictionary<string, string> _mappingConfirmationKeyToExplanation;
        private Dictionary<AccessProtectionAclCategory, string> _mappingAccessProtectionCategoryToExplanation;
        /// <summary>
        /// Collects the categories that have at least one rule, in the order
        /// CreateAccessProtectionStatistic is called.
        /// </summary>
        private readonly List<AccessProtectionStatistic> _accessProtectionStatistics = new List<AccessProtectionStatistic>();
        /// <summary>
        /// Never returns null: reading it before any load creates an empty list, so the rule-based
        /// counts fall back to zero.
        /// </summary>
        private IList<AclRuleEntry> AclRules
        {
            get { return _aclRules ?? (_aclRules = new List<AclRuleEntry>()); }
            set { _aclRules = value; }
        }

        /// <summary>
        /// Read from the ArpImported confirmation on each statistics run and passed to GetAclRules.
        /// </summary>
        private bool IsArpImported { get; set; }

        /// <summary>
        /// Order matters here: the logger gets the import path and reads its lists before rules are
        /// loaded, and AclRules must be filled before the four categories are counted. Example:
        /// without AclRules.xml, the Client, Arp and LawyerFile counts are all zero and get
        /// dropped, so only the document category, which comes from the post-migration report, can
        /// appear in the result.
        /// </summary>
        public AccessProtection GetAccessProtectionStatistics()
        {
            MigrationLogger.ImportPath = ImportPath;
            MigrationLogger.InitialReadLists();

            // The confirmation is cast to RemoteConfirmation, so a result of any other type throws
            // InvalidCastException here.
            IsArpImported = ((RemoteConfirmation)ConfirmationsManager.GetConfirmation("ArpImported")).IsChecked;

            // When the file is missing, no rules are requested and AclRules stays empty.
            AclRules = null;
            if (File.Exists(AclRulesFilename))
            {
                AclRules = MigrationRequirementsWorkItem.GetAclRules(IsArpImported);
            }

            GetAccessProtectionHintsStatus();

            _accessProtectionStatistics.Clear();

            // Called in this fixed order, which is also the order of the entries in the returned
            // list.
            CreateAccessProtectionStatistic(AccessProtectionAclCategory.ClientAclList);
            CreateAccessProtectionStatistic(AccessProtectionAclCategory.ArpAclList);
            CreateAccessProtectionStatistic(AccessProtectionAclCategory.DocumentAclList);
            CreateAccessProtectionStatistic(AccessProtectionAclCategory.LawyerFileAclList);

            return new AccessProtection
            {
                AccessProtectionHints = GetAccessProtectionHintsStatus(),
                AccessProtectionStatistics = _accessProtectionStatistics.ToList(),
            };
        }

        /// <summary>
        /// Builds the entry for one category and keeps it only when its count is above zero.
        /// Example: 3 Client rules and 2 Logical rules give ClientAclList a count of 5, so it is
        /// added; with no DefaultRule rules, the LawyerFileAclList entry is discarded.
        /// </summary>
        private void CreateAccessProtectionStatistic(AccessProtectionAclCategory category)
        {
            var accessProtectionStatistic = new AccessProtectionStatistic
            {
                AccessProtectionCategory = category,
                DisplayName = MappingAccessProtectionCategoryToExplanation[category],
                AclCount = GetCountOfDocumentsInAccessProtectionCategory(category),
            };

            if (accessProtectionStatistic.AclCount > 0)
            {
                _accessProtectionStatistics.Add(accessProtectionStatistic);
            }
        }

        /// <summary>
        /// Client and Logical rules are counted together as one category.
        /// </summary>
        private int GetClientAclList()
        {
            return AclRules.Count(x => x.RuleType == EnumAclRuleType.Client
                                       || x.RuleType == EnumAclRuleType.Logical);
        }

        /// <summary>
        /// BookingGroup, PersonnelFile and Document rule types all count toward the Arp category.
        /// </summary>
        private int GetArpAclList()
        {
            return AclRules.Count(x => x.RuleType == EnumAclRuleType.BookingGroup
                                       || x.RuleType == EnumAclRuleType.PersonnelFile
                                       || x.RuleType == EnumAclRuleType.Document);
        }

        /// <summary>
        /// Unlike the other categories, this count does not use AclRules: it fetches a fresh
        /// post-migration report on each call and counts its document entries, so it works without
        /// the rules file.
        /// </summary>
        private int GetDocumentAclList()
        {
            return PostMigrationWorkItem.GetPostMigrationReport().DocumentAclEntries.Count();
        }

        /// <summary>
        /// Only DefaultRule rules count toward the lawyer file category.
        /// </summary>
        private int GetLawyerFileAclList()
        {
            return AclRules.Count(x => x.RuleType == EnumAclRuleType.DefaultRule);
        }

        /// <summary>
        /// Sends each category to its counter; any value other than the four handled ones throws
        /// NotSupportedException.
        /// </summary>
        private int GetCountOfDocumentsInAccessProtectionCategory(AccessProtectionAclCategory category)
        {
            switch (category)
            {
                case AccessProtectionAclCategory.ClientAclList:
                    return GetClientAclList();
                case AccessProtectionAclCategory.ArpAclList:
                    return GetArpAclList();
                case AccessProtectionAclCategory.DocumentAclList:
                    return GetDocumentAclList();
                case AccessProtectionAclCategory.LawyerFileAclList:
                    return GetLawyerFileAclList();
                default:
                    throw new System.NotSupportedException("AccessProtectionAclCategory wird nicht unterstützt");
            }
        }

        /// <summary>
        /// All four texts come from the status resource set under the same base name, keyed by
        /// category.
        /// </summary>
        private Dictionary<AccessProtectionAclCategory, string> CreateMappingAccessProtectionCategoryToExplanationText()
        {
            return new Dictionary<AccessProtectionAclCategory, string>
            {
                {AccessProtectionAclCategory.ClientAclList, StatusResourceManager.Get<string>("AccessProtectionAclCategoryTextClientAclList", "PeldeRel.Migration.Wizard.Status.Resources")},
                {AccessProtectionAclCategory.ArpAclList, StatusResourceManager.Get<string>("AccessProtectionAclCategoryTextArpAclList", "PeldeRel.Migration.Wizard.Status.Resources")},
                {AccessProtectionAclCategory.DocumentAclList, StatusResourceManager.Get<string>("AccessProtectionAclCategoryTextDocumentAclList", "PeldeRel.Migration.Wizard.Status.Resources")},
                {AccessProtectionAclCategory.LawyerFileAclList, StatusResourceManager.Get<string>("AccessProtectionAclCategoryTextLawyerFileAclList", "PeldeRel.Migration.Wizard.Status.Resources")},
            };
        }

        /// <summary>
        /// Turns the filtered confirmations into report entries, building a new list on every call.
        /// </summary>
        public List<Confirmation> GetAccessProtectionHintsStatus()
        {
            var hints = new List<Confirmation>();
            foreach (RemoteExtendedConfirmation confirmation in GetAccessProtectionSpecificConfirmations())
            {
                // A UserId of zero or less means no user is attached, so no lookup is made and the
                // user name stays null.
                MigrationUser user = confirmation.UserId > 0 ? UserManager.GetMigrationUser(confirmation.UserId) : null;

                // The ArpImported key is reported as StructureDataImported, but its text is still
                // looked up under the original key, which the mapping contains.
                var hint = new Confirmation()
                {
                    Key = confirmation.Key == "ArpImported" ? "StructureDataImported" : confirmation.Key,
                    DisplayName = MappingConfirmationKeyToExplanation[confirmation.Key],
                    IsChecked = confirmation.IsChecked,
                    TorderelUserName = user?.TorderelUserName,
                    Timestamp = confirmation.Timestamp.ToString("G", dateTimeFormat)
                };

                hints.Add(hint);
            }

            return hints;
        }

        /// <summary>
        /// Keeps only the confirmations with one of the five access-protection keys, in their
        /// original order; the collection is empty if none match.
        /// </summary>
        private RemoteExtendedConfirmationsCollection GetAccessProtectionSpecificConfirmations()
        {
            var confirmations = ConfirmationsManager.GetConfirmations();

            var accessProtectionConfirmations = new RemoteExtendedConfirmationsCollection();

            // The foreach casts each item to RemoteExtendedConfirmation, so an item of any other
            // type throws.
            foreach (RemoteExtendedConfirmation confirmation in confirmations)
            {
                if (confirmation.Key == "ArpImported" ||
                    confirmation.Key == "IsClientProtectionConfigured" ||
                    confirmation.Key == "IsAccessProtectionConfigured" ||
                    confirmation.Key == "IsDocumentProtectionConfigured" ||
                    confirmation.Key == "IsLawyerFileProtectionConfigured")
                {
                    accessProtectionConfirmations.Add(confirmation);
                }
            }

            return accessProtectionConfirmations;
        }

        /// <summary>
        /// Texts come from the wizard's resource manager and are keyed by the raw confirmation key.
        /// </summary>
        private Dictionary<string, string> CreateMappingConfirmationKeyToExplanationText()
        {
            return new Dictionary<string, string>
            {
                {"ArpImported", WizardResourceManager.Get<string>("RequirementsAccessProtectionArpIsImportedSuccessfully")},
                {"IsClientProtectionConfigured", WizardResourceManager.Get<string>("RequirementsAccessProtectionClientProtectionCheckBoxText")},
                {"IsAccessProtectionConfigured", WizardResourceManager.Get<string>("RequirementsAccessProtectionArpProtectionCheckBoxText")},
                {"IsDocumentProtectionConfigured", WizardResourceManager.Get<string>("DocumentProtectionCheckBoxText")},
                {"IsLawyerFileProtectionConfigured", WizardResourceManager.Get<string>("RequirementsAccessProtectionLawyerFileProtectionCheckBoxText")},
                {"IsExportTransferFolderProtectionConfigured", WizardResourceManager.Get<string>("RequirementsAccessProtectionExportTransferFolderProtectionCheckBoxText")},
            };
        }
    }
}
