/*
 * Defines the application level of an operation-code hierarchy. It fixes the application to Dms
 * and numbers the components beneath it, so that module classes further down can build their codes
 * from these constants.
 */
namespace PeldeRel.OpCodes
{
    public abstract class DmsApplication : DmsDomain
    {
        // Basisklasse muss die gleiche sein, um Applikation und Komponente verschiedener Projekte zu vermischen

        protected const DmsDomain.Application APPLICATION = DmsDomain.Application.Dms;

        /// <summary>
        /// The values are explicit and not contiguous. Members 1 to 22 run in sequence, then DQTool
        /// and Test jump to 62 and 63, so any new member must take a number not yet in use.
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
            DQTool = 62,
            Test = 63
        }
    }
}
