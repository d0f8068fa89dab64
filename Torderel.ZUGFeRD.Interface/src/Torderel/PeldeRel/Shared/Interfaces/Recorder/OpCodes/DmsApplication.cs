/*
 * Adds the second level of the trace-code hierarchy: a fixed application value, Dms (9), and the
 * numbered list of components under it. Both are protected, so only derived classes such as
 * ZugferdComponent can read them. Each module's Create casts them to int for the OPCode
 * constructor.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines basic rules for all Live Diagnostic messages that can be used at all places.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// Defines the basic enums for the live diagnostic messages.
    /// </summary>
    public abstract class DmsApplication : DmsDomain
    {
        /// <summary>
        /// Defines the DMS application within the DMS domain.
        /// </summary>
        protected const Application APPLICATION = Application.Dms;

        /// <summary>
        /// Defines the DMS application components.
        /// </summary>
        protected enum Component
        {
            None = 0,
            Arbeitsplatz = 1,
            SharedLayer = 2,
            Saperion = 3,
            CypressMacros = 4,
            SgeMetadataPlugin = 5,
            SharedLayerExts = 6,
            ClientBase = 7,
            KonfigTool = 8,
            SharedLayerData = 9,
            SharedLayerDataProvider = 10,
            MasterDataTransferProxy = 11,
            MasterDataTransfer = 12,
            AppComponents = 13,
            SharedLayerBusiness = 14,
            Microparts = 15,
            Dda = 16,
            Pea = 17,
            Fred = 18,
            DocTray = 19,
            DocTrayCommonPlugIn = 20,
            DocTrayOfficePlugIn = 21,
            DocTrayCompanyPlugIn = 22,
            OfficeIntegration = 23,
            DocTrayAssociationPlugIn = 24,
            Mask = 25,
            OfficeExtension = 26,
            /// <summary>
            /// Zugferd = 27 is the value ZugferdComponent fixes as COMPONENT, and so it is the
            /// third OPCode argument for every module class in this library.
            /// </summary>
            Zugferd = 27,
            /// <summary>
            /// The DQ tool plug-ins name their component under these names; each is the DQ tool's.
            /// </summary>
            doc20 = 62,
            DQToolPlugIn = 62,
            DQToolPluginMandant = 62,
            PlugInErledigerComponent = 62,
            PlugIn_ARP = 62,
            PlugIn_ARP_Consolidation = 62,
            DQTool_Bo_PlugIn_Person = 62,
            DeletedMandantData = 62,
            RebuildAuftragAjNr = 62,
            /// <summary>
            /// Numbering jumps from 27 to 62. The explicit values keep each component's number
            /// fixed regardless of member order.
            /// </summary>
            DQTool = 62,
            Test = 63,
            Data = SharedLayerData,
            SHARED_LAYER_DATA_EXTS = SharedLayerExts,
            SharedBusinessLayer = SharedLayerBusiness,
            /// <summary>
            /// The application components' names: the master-data transfer and its proxy, the microparts, and the
            /// tools that have no number above (28 to 30).
            /// </summary>
            BulkDataTransferWorkItemComponent = MasterDataTransfer,
            BulkDataTransferManager = MasterDataTransferProxy,
            AppComponentsServices = Microparts,
            PurgeTool = 28,
            DmsStatistic = 29,
            AnalyseDocumentReferences = 30
        } // enum Component
    } // class DmsApplication
} // namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
