/*
 * Second level of the op-code chain: fixes the application to Dms, whose value is 9, and numbers
 * its components for derived classes.
 */
namespace PeldeRel.OpCodes
{
    public abstract class DmsApplication : DmsDomain
    {
        #region Constants

        protected const Application APPLICATION = Application.Dms;

        #endregion Constants

        #region Enums

        /// <summary>
        /// The numbers jump from 22 to 62. A new member needs an unused value, otherwise two
        /// components would share one number in their codes.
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

        #endregion Enums
    }
}
