/*
 * The protocol names of an inbound document type ("<kind> <number> <name>") and of an outbound type ("<kind> <name>"),
 * of a unit and a client ("<kind> <number> <name>") and of a case file ("<kind> <register number> <rubrum>"), as
 * MasterDataBezExtensions builds them.
 */
using System.Globalization;
using Torderel.Framework.ResourceDataModel;
using Torderel.PeldeRel.AppComponents.Business.Extensions.DataContract;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public static class MasterDataTransferBezExtensions
    {
        public static string GetBez(this IInboundDocumentType item, IResourceDataManager resources)
            => MasterDataBezExtensions.Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_InboundDocumentType", item.Number.ToString(CultureInfo.InvariantCulture) + " " + item.Name);

        public static string GetBez(this IOutboundType item, IResourceDataManager resources)
            => MasterDataBezExtensions.Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_OutboundType", item.Name);

        public static string GetBez(this IUnit item, IResourceDataManager resources)
            => MasterDataBezExtensions.Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_Unit", item.Number.ToString(CultureInfo.InvariantCulture) + " " + item.Name);

        public static string GetBez(this IClient item, IResourceDataManager resources)
            => MasterDataBezExtensions.Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_Client", item.Number + " " + item.Name);

        public static string GetBez(this ICaseFile item, IResourceDataManager resources)
            => MasterDataBezExtensions.Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_CaseFile", item.CaseFileReference?.RegisterNumber + " " + item.CaseFileReference?.Rubrum);
    }
}
