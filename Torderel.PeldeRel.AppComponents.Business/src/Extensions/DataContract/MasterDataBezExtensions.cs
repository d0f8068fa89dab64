/*
 * The names the master-data transfer protocol gives the items it transfers: "<item kind> <number> <name>" (the kind
 * from the AppComponents resources, e.g. for a warning about one outbound document type). The inbound document type's
 * and the outbound type's are in the master-data transfer's namespace, where their managers find them.
 */
using System.Globalization;
using Torderel.Framework.ResourceDataModel;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.Extensions.DataContract
{
    public static class MasterDataBezExtensions
    {
        private const string ResourceSet = "Torderel.PeldeRel.AppComponents.Resources";

        public static string GetBez(this IOutboundDocumentType item, IResourceDataManager resources)
            => Bez(resources, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_OutboundDocumentType", item.Number.ToString(CultureInfo.InvariantCulture) + " " + item.Name);

        internal static string Bez(IResourceDataManager resources, string kindKey, string name)
            => ((resources?.Get<string>(kindKey, ResourceSet) ?? string.Empty) + " " + name).Trim();
    }
}
