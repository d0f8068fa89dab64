/*
 * Base of the data providers' trace-code modules: the shared layer's domain, the Dms application as
 * layer and the SharedLayerDataProvider component, under the names the modules use (DOMAIN, LAYER,
 * COMPONENT and KapselID, SlChID, SlID), and the numbered list of modules.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public abstract class SharedLayerDataProviderComponent : DmsApplication
    {
        protected const int LAYER = (int)APPLICATION;
        protected const int COMPONENT = (int)Component.SharedLayerDataProvider;

        protected const OPDomain KapselID = DOMAIN;
        protected const int SlChID = LAYER;
        protected const int SlID = COMPONENT;

        protected enum Module
        {
            None,
            SddDataProviderBase,
            ClientDataProvider,
            CompanyDataProvider,
            OrderDataProvider,
            OrderDataReader,
            LawyerDataProvider,
            CaseFilePackageReader,
            PackageDefinition,
            InboundOutboundAddressorRecipientsDataProvider,
            IdGuidMapping,
            IdGuidMappingSdvClients,
            IdGuidMappingZmsdClients,
            FieldExchange,
            KisCompanyDataReader,
            KisBranchDataReader,
            KisSubjectGroupDataReader,
            KisCostCentreDataReader,
            LueDataProvider,
            DataMapper
        }
    }
}
