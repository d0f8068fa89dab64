using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Provides grouping of components, which are involved for creating log-entries of all shared-layer-components related to data-layer.
    /// </summary>
    public abstract class SharedLayerDataComponent : DmsApplication
    {
        /// <summary>
        /// Represents the origin/component of the executed operation.
        /// </summary>
        protected const Component COMPONENT = Component.Data;
        protected const OPDomain Framework = DOMAIN;
        protected const int SharedLayer = (int)APPLICATION;
        protected const int SharedLayerBase = (int)COMPONENT;

        /// <summary>
        /// Defines the different modules of the shared-layer-code.
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// No module defined.
            /// </summary>
            None,

            /// <summary>
            /// Represents the data-mapping-service component.
            /// </summary>
            DataMappingService,       // Data.Plugin

            /// <summary>
            /// Represents the data-model-access-service component.
            /// </summary>
            DataModelAccessService,   // Data.Plugin

            /// <summary>
            /// Represents the dms-data-model-composite-service class.
            /// </summary>
            DmsDataModelCompositeService,  // Data.Plugin

            /// <summary>
            /// Represents the dms-data-model-connection-manager class.
            /// </summary>
            DmsDataModelConnectionManager, // Data.Plugin

            /// <summary>
            /// Represents the dms-data-model-manager class.
            /// </summary>
            DmsDataModelManager,      // Data.Plugin

            /// <summary>
            /// Represents the dms-data-model-mapping class.
            /// </summary>
            DmsDataModelMapping,      // Data.Plugin

            /// <summary>
            /// Represents the connection-handler classes.
            /// </summary>
            ConnectionHandler,            // Data.Plugin

            /// <summary>
            /// Represents the client-data-model-manager class.
            /// </summary>
            ClientDataModelManager,          // Data.Plugin

            /// <summary>
            /// Represents the sys-torderel-data-model-manager class.
            /// </summary>
            SysTorderelDataModelManager,     // Data.Plugin

            /// <summary>
            /// Represents the order-data-model-manager class.
            /// </summary>
            OrderDataModelManager,        // Data.Plugin

            /// <summary>
            /// Represents the user-schema-data-model-manager class.
            /// </summary>
            UserSchemaDataModelManager,   // Data.Plugin

            /// <summary>
            /// Represents the case-file-data-model-manager class.
            /// </summary>
            CaseFileDataModelManager,     // Data.Plugin

            /// <summary>
            /// Represents the company-data-model-manager class.
            /// </summary>
            CompanyDataModelManager,      // Data.Plugin

            /// <summary>
            /// Represents the branch-data-model-manager class.
            /// </summary>
            BranchDataModelManager,       // Data.Plugin

            /// <summary>
            /// Represents the subject-group-data-model-manager class.
            /// </summary>
            SubjectGroupDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the cost-centre-data-model-manager class.
            /// </summary>
            CostCentreDataModelManager,   // Data.Plugin

            /// <summary>
            /// Represents the case-file-reference-data-model-manager class.
            /// </summary>
            CaseFileReferenceDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the unit-data-model-manager class.
            /// </summary>
            UnitDataModelManager,         // Data.Plugin

            /// <summary>
            /// Represents the addressor-recipient-data-model-manager class.
            /// </summary>
            AddressorRecipientDataModelManager,  // Data.Plugin

            /// <summary>
            /// Represents the company-data-model-composite-service class.
            /// </summary>
            CompanyDataModelCompositeService,  // Data.Plugin

            /// <summary>
            /// Represents the client-data-model-composite-service class.
            /// </summary>
            ClientDataModelCompositeService,  // Data.Plugin

            /// <summary>
            /// Represents the order-data-model-composite-service class.
            /// </summary>
            OrderDataModelCompositeService,  // Data.Plugin

            /// <summary>
            /// Represents the client-group-data-model-manager class.
            /// </summary>
            ClientGroupDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the employee-data-model-manager class.
            /// </summary>
            EmployeeDataModelManager,         // Data.Plugin

            /// <summary>
            /// Represents the inbound-document-type-data-model-manager class.
            /// </summary>
            InboundDocumentTypeDataModelManager,  // Data.Plugin

            /// <summary>
            /// Represents the inbound-type-data-model-manager class.
            /// </summary>
            InboundTypeDataModelManager,          // Data.Plugin

            /// <summary>
            /// Represents the outbound-document-type-data-model-manager class.
            /// </summary>
            OutboundDocumentTypeDataModelManager,  // Data.Plugin

            /// <summary>
            /// Represents the outbound-type-data-model-manager class.
            /// </summary>
            OutboundTypeDataModelManager,          // Data.Plugin

            /// <summary>
            /// Represents the client-data-consistency-manager class.
            /// </summary>
            ClientDataConsistencyManager, // Data.Plugin

            /// <summary>
            /// Represents the case-file-data-consistency-manager class.
            /// </summary>
            CaseFileDataConsistencyManager, // Data.Plugin

            /// <summary>
            /// Represents the order-data-consistency-manager class.
            /// </summary>
            OrderDataConsistencyManager, // Data.Plugin

            /// <summary>
            /// Represents the area-data-model-manager class.
            /// </summary>
            AreaDataModelManager,        // Data.Plugin

            /// <summary>
            /// Represents the folder-data-model-manager class.
            /// </summary>
            FolderDataModelManager,      // Data.Plugin

            /// <summary>
            /// Represents the register-data-model-manager class.
            /// </summary>
            RegisterDataModelManager,    // Data.Plugin

            /// <summary>
            /// Represents the subject-data-model-manager class.
            /// </summary>
            SubjectDataModelManager,     // Data.Plugin

            /// <summary>
            /// Represents the document-composite-services class.
            /// </summary>
            DocumentCompositeServices,   // Data.Plugin

            /// <summary>
            /// Represents the document-data-model-managers class.
            /// </summary>
            DocumentDataModelManagers,   // Data.Plugin

            /// <summary>
            /// Represents the arp-composite-services class.
            /// </summary>
            ArpDataModelCompositeServices, // Data.Plugin

            /// <summary>
            /// Represents the property-data-model-manager class.
            /// </summary>
            PropertyDataModelManager,    // Data.Plugin

            /// <summary>
            /// Represents the extended-topic-data-model-manager class.
            /// </summary>
            ExtendedTopicDataModelManager,  // Data.Plugin

            /// <summary>
            /// Represents the employee-data-consistency-manager class.
            /// </summary>
            EmployeeDataConsistencyManager, // Data.Plugin

            /// <summary>
            /// Represents the branch-data-consistency-manager class.
            /// </summary>
            BranchDataConsistencyManager, // Data.Plugin

            /// <summary>
            /// Represents the object01-data-model-manager class.
            /// </summary>
            Object01DataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the object02-data-model-manager class.
            /// </summary>
            Object02DataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the object03-data-model-manager class.
            /// </summary>
            Object03DataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the record-type-data-model-manager class.
            /// </summary>
            RecordTypeDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the record-state-data-model-manager class.
            /// </summary>
            RecordStateDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the document-state-data-model-manager class.
            /// </summary>
            DocumentStateDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the deb-cred-data-model-manager class.
            /// </summary>
            DebCredDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the access-list-data-model-manager class.
            /// </summary>
            AccessListDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-cost-centre-data-model-manager class.
            /// </summary>
            CompanyCostCentreDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-cost-unit-data-model-manager class.
            /// </summary>
            CompanyCostUnitDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-nominal-account-data-model-manager class.
            /// </summary>
            CompanyNominalAccountDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-commodity-data-model-manager class.
            /// </summary>
            CompanyCommodityDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-orderfile-data-model-manager class.
            /// </summary>
            CompanyOrderfileDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-incident-data-model-manager class.
            /// </summary>
            CompanyIncidentDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-contract-state-data-model-manager class.
            /// </summary>
            CompanyContractStateDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the company-project-data-model-manager class.
            /// </summary>
            CompanyProjectDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the association-person-data-model-manager class.
            /// </summary>
            AssociationPersonDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the association-training-data-model-manager class.
            /// </summary>
            AssociationTrainingDataModelManager, // Data.Plugin

            /// <summary>
            /// Represents the data-quality-info-data-model-manager class.
            /// </summary>
            DataQualityInfoDataModelManager // Data.Plugin
        }
    }
}
