using Torderel.Framework.Diagnostics.RealTimeTracing;
using JetBrains.Annotations;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// This is a functional OPCode root.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public abstract class DmsApplication : DmsDomain
    {
        /// <summary>
        /// The application
        /// </summary>
        protected const Application APPLICATION = Application.Dms;

        /// <summary>
        /// This is a component name. Components are used to separate two codebases with possible repetitive or overlapping domain and/or application combinations.
        /// </summary>
        protected enum Component
        {
            /// <summary>
            /// Component specific constant for internal use. 
            /// </summary>
            None = 0,

            /// <summary>
            /// Component.
            /// </summary>
            Arbeitsplatz = 1,

            /// <summary>
            /// Component.
            /// </summary>
            SharedLayer = 2,

            /// <summary>
            /// Component.
            /// </summary>
            Saperion = 3,

            /// <summary>
            /// Component.
            /// </summary>
            CypressMacros = 4,

            /// <summary>
            /// Component.
            /// </summary>
            SgeMetadataPlugin = 5,

            /// <summary>
            /// Component.
            /// </summary>
            SharedLayerExts = 6,

            /// <summary>
            /// Component.
            /// </summary>
            ClientBase = 7,

            /// <summary>
            /// Component.
            /// </summary>
            KonfigTool = 8,

            /// <summary>
            /// Component.
            /// </summary>
            SharedLayerData = 9,

            /// <summary>
            /// Component.
            /// </summary>
            SharedLayerDataProvider = 10,

            /// <summary>
            /// Component.
            /// </summary>
            MasterDataTransferProxy = 11,

            /// <summary>
            /// Component.
            /// </summary>
            MasterDataTransfer = 12,

            /// <summary>
            /// Component.
            /// </summary>
            AppComponents = 13,

            /// <summary>
            /// Component.
            /// </summary>
            SharedLayerBusiness = 14,

            /// <summary>
            /// Component.
            /// </summary>
            Microparts = 15,

            /// <summary>
            /// Component.
            /// </summary>
            Dda = 16,

            /// <summary>
            /// Component.
            /// </summary>
            Pea = 17,

            /// <summary>
            /// Component.
            /// </summary>
            Fred = 18,

            /// <summary>
            /// Component.
            /// </summary>
            DocTray = 19,

            /// <summary>
            /// Component.
            /// </summary>
            DocTrayCommonPlugIn = 20,

            /// <summary>
            /// Component.
            /// </summary>
            DocTrayOfficePlugIn = 21,

            /// <summary>
            /// Component.
            /// </summary>
            DocTrayCompanyPlugIn = 22,

            /// <summary>
            /// Component.
            /// </summary>
            DQTool = 62,

            /// <summary>
            /// Additional components can cover additional codebases or define OPCOdes within tests.
            /// </summary>
            Test = 63,
        }
    }
}
