/*
 * Defines the trace operation codes that the shared business services use when they open recorder
 * scopes. Each sealed module class fixes one Module value and builds its codes through a private
 * Create helper. Every code therefore carries the DMS domain, the shared layer, the common
 * COMPONENT value, its module number and a sequence number within the module. The codes are static
 * read-only fields, created once when their class is first used.
 */
namespace Torderel.PeldeRel.Shared.Base.Business.OpCodes
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>
    /// Base for the module classes. It only holds the component constant and the Module enum that
    /// each derived class picks from.
    /// </summary>
    public abstract class SharedLayerBusinessComponent : DmsApplication
    {
        /// <summary>
        /// Every code below uses this one component value, so only the module and code numbers tell
        /// codes of this layer apart.
        /// </summary>
        protected const Component COMPONENT = Component.SharedBusinessLayer;

        /// <summary>
        /// Members after None take implicit values: ClientPersistenceService is 1, and so on up to
        /// PropertyPersistenceService at 8. Inserting or reordering a member shifts the numbers of
        /// all later modules and changes their codes, while appending a member at the end keeps
        /// them.
        /// </summary>
        protected enum Module
        {
            None = 0,
            ClientPersistenceService,
            OrderPersistenceService,
            CaseFilePersistenceService,
            DocumentPersistenceService,
            DocumentComposerService,
            ConfigurationService,
            EnvironmentService,
            PropertyPersistenceService,
        }
    }


    public sealed class ConfigurationServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.ConfigurationService;
        /// <summary>
        /// Example: GetAdvocateDefaultClient below becomes an OPCode with module 6
        /// (ConfigurationService) and code 3, with no tags because none are passed.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// A number only has to be unique within its module. The same number in another module is
        /// told apart by the module value.
        /// </summary>
        public static readonly OPCode InitMasterDataSystem = Create(1);
        public static readonly OPCode GetAdvocateDefaultOrder = Create(2);
        public static readonly OPCode GetAdvocateDefaultClient = Create(3);
        public static readonly OPCode GetFormatTypeResponsibleEmployeeOrPartner = Create(4);
    }


    public sealed class PropertyPersistenceServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.PropertyPersistenceService;
        /// <summary>
        /// Same helper as in the other module classes, differing only in MODULE. Here every code
        /// carries module 8.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode GetPropertyAsDateTime = Create(1);
        public static readonly OPCode SetPropertyAsDateTime = Create(2);
        public static readonly OPCode GetProperty = Create(3);
    }


    public sealed class EnvironmentServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.EnvironmentService;
        /// <summary>
        /// Codes here carry module 7. They run from 1 to 11 without gaps.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode IsAnwaltDatenBasisInstalled = Create(1);
        public static readonly OPCode IsPostFristenUndBescheideInstalled = Create(2);
        public static readonly OPCode IsZmsdMainKomponentInstalled = Create(3);
        public static readonly OPCode GetZmsdActiveDataPath = Create(4);
        public static readonly OPCode IsUnternehmensstrukturenInstalled = Create(5);
        public static readonly OPCode IsEoInstalled = Create(6);
        public static readonly OPCode IsEoComfortOrEoComfortProInstalled = Create(7);
        public static readonly OPCode InitNuko = Create(8);
        public static readonly OPCode IsPhantasyPro = Create(9);
        public static readonly OPCode IsCompanyStructures = Create(10);
        public static readonly OPCode IsEOComfort = Create(11);
    }

    public sealed class DocumentComposerServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.DocumentComposerService;
        /// <summary>
        /// Codes here carry module 5 (DocumentComposerService).
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode InsertPhysicalFile = Create(1);
        public static readonly OPCode GuardPhysicalFile = Create(2);
        public static readonly OPCode CreateInitialNativeDocument = Create(3);
        public static readonly OPCode ReplacePhysicalFile = Create(4);
        public static readonly OPCode CheckDmsDocumentIsStructure = Create(5);
        public static readonly OPCode InsertPhysicalFiles = Create(6);
    }


    public sealed class DocumentPersistenceServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.DocumentPersistenceService;
        /// <summary>
        /// Codes here carry module 4 and run from 1 to 16. A new code should take 17, so that no
        /// existing code changes.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode GetDocumentByXhDoc = Create(1);
        public static readonly OPCode CloseModifiableDocument = Create(2);
        public static readonly OPCode GetDocumentAccessForContext = Create(3);
        public static readonly OPCode GetDocumentFromIndexTableForContextByXhDoc = Create(4);
        public static readonly OPCode GetDocumentByUniqueDocId = Create(5);
        public static readonly OPCode GetDocumentFromIndexTableForContextByUniqueDocId = Create(6);
        public static readonly OPCode GetDocumentByXxSysId = Create(7);
        public static readonly OPCode GetDocumentFromIndexTableForContextByXxSysId = Create(8);
        public static readonly OPCode GetDocumentBySysRowId = Create(9);
        public static readonly OPCode GetDocumentFromIndexTableForContextBySysRowId = Create(10);
        public static readonly OPCode SaveModifiedDocument = Create(11);
        public static readonly OPCode GuardModifiableDocument = Create(12);
        public static readonly OPCode StoreNewDocument = Create(13);
        public static readonly OPCode StoreNewDocumentWithIndexMask = Create(14);
        public static readonly OPCode GetDeletedDocumentByUniqueDocId = Create(15);
        public static readonly OPCode GetDeletedDocumentFromIndexTableForContextByUniqueDocId = Create(16);
    }

    public sealed class CaseFilePersistenceServiceModule : SharedLayerBusinessComponent
    {
        private const Module MODULE = Module.CaseFilePersistenceService;
        /// <summary>
        /// Codes here carry module 3 (CaseFilePersistenceService).
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);
        public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);
        public static readonly OPCode RefreshRedundantRelationOrderForOrder = Create(3);
        public static readonly OPCode RefreshRedundantRelationOrderForCaseFile = Create(4);
        public static readonly OPCode RefreshRedundantRelationOrders = Create(5);
        public static readonly OPCode RefreshRedundantRelationClients = Create(6);
        public static readonly OPCode RefreshRedundantRelationClient = Create(7);
    }
}
