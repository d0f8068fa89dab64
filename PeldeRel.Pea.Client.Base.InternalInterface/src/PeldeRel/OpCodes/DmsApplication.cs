/*
 * Forms the second layer of the operation-code chain. It inherits DOMAIN, fixes the application to
 * Dms and declares the components that the next layer chooses from.
 */
namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Anwendung DMS der Operation-Codes
    /// </summary>
    public abstract class DmsApplication : DmsDomain
    {
        /// <summary>
        /// Anwendung
        /// </summary>
        protected const Application APPLICATION = Application.Dms;

        /// <summary>
        /// Komponenten der Anwendung
        /// </summary>
        protected enum Component
        {
            /// <summary>
            /// Values reach OPCode as plain ints, so existing numbers must stay as they are.
            /// Numbers 23 to 61 are unused, so new members must take a free value.
            /// </summary>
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
            /// <summary>
            /// PeaComponent selects this member as its component value.
            /// </summary>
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
