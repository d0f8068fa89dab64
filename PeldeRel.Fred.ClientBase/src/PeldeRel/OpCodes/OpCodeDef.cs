/*
 * Trace op-code definitions for the DMS domain. DmsDomain fixes the tracing domain and lists the
 * applications, and DmsApplication derives from it to fix the application as Dms and list its
 * components, so its subclasses see both enums.
 */
namespace PeldeRel.OpCodes
{
    public abstract class DmsApplication : DmsDomain
    {
        protected const Application APPLICATION = Application.Dms;

        protected enum Component
        {
            /// <summary>
            /// Values are explicit, so the numbers stay fixed if entries are reordered; None is 0,
            /// and the numbering jumps from 22 to 62.
            /// </summary>
            None, Arbeitsplatz = 1, SharedLayer = 2, Saperion = 3, CypressMacros = 4, SgeMetadataPlugin = 5, SharedLayerExts = 6, ClientBase = 7, KonfigTool = 8, SharedLayerData = 9, SharedLayerDataProvider = 10, MasterDataTransferProxy = 11, MasterDataTransfer = 12, AppComponents = 13, SharedLayerBusiness = 14, Microparts = 15, Dda = 16, Pea = 17, Fred = 18, DocTray = 19, DocTrayCommonPlugIn = 20, DocTrayOfficePlugIn = 21, DocTrayCompanyPlugIn = 22, DQTool = 62, Test = 63
        }
    }

    public abstract class DmsDomain : Torderel.Framework.Diagnostics.RealTimeTracing.IOPCodeDefinition
    {
        protected const Torderel.Framework.Diagnostics.RealTimeTracing.OPDomain DOMAIN = Torderel.Framework.Diagnostics.RealTimeTracing.OPDomain.DMS;

        protected enum Application
        {
            /// <summary>
            /// Values are implicit, so each number is the entry's position (None is 0, Dms is 9);
            /// inserting an entry shifts every later one.
            /// </summary>
            None, Dap, Sdd, Tasks, Pfb, Muv, Trm, Ai, Kan, Dms, Dok, Tom, Phantasy, Rsp, IV, Synchronization, Bop, Comfort, IndTab, Mid, StdPosD, Zkm, LUEClient, Vgs, LaunchStep, Cs, Mobility, SteB, Crm, Kuv, Rea, AuskunftssystemClient, AuskunftssystemServer, Auf
        }
    }
}
