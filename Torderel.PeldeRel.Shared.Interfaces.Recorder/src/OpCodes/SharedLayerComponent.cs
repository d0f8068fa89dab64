/*
 * The shared layer's component in the trace-code hierarchy (DmsApplication's SharedLayer) and the numbers of its
 * modules; each module class fixes one of them and numbers its codes.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// Fixes COMPONENT to SharedLayer for every module class that derives from it. Module is
    /// protected, so only those derived classes can name a module number.
    /// </summary>
    public abstract class SharedLayerComponent : DmsApplication
    {
        protected const Component COMPONENT = Component.SharedLayer;

        /// <summary>
        /// Each module class casts one of these values into the module slot of its op codes. For
        /// example, Session gives 25 and Administration gives 27. Changing a value changes every
        /// code of that module.
        /// </summary>
        protected enum Module
        {
            None = 0,
            ServiceProvider = 1,
            ProtocolComponent = 2,
            TextFileListener = 3,
            NetServicesCollection = 4,
            MaskHandling = 5,
            Infrastructure = 6,
            AssociationMaskControl = 7,
            ComDdmaMasterDataTransferService = 8,
            ContextContainer = 9,
            LegacyArchiv = 10,
            LegacyDbTables = 11,
            LegacyFormatter = 12,
            LegacyGlobalVars = 13,
            LegacyInfrastructure = 14,
            LegacyMandantGruppe = 15,
            LegacyMandantKategorie = 16,
            LegacyMandant = 17,
            LegacyMaskControl = 18,
            LegacyNotiz = 19,
            LegacyOtherTypes = 20,
            LegacySql = 21,
            LegacyStammdaten = 22,
            LegacyTools = 23,
            LegacyVbaCollection = 24,
            Session = 25,
            Queries = 26,
            Administration = 27,
            /// <summary>
            /// The numbers jump from 27 to 33, so 28 to 32 belong to no module here. A new module
            /// needs an unused number.
            /// </summary>
            DflHosts = 33,
            LegacySql2 = 34,
            LegacyArchiv2 = 35,
            LegacyGlobalVars2 = 36,
            DocumentViewer = 37
        }
    }
}
