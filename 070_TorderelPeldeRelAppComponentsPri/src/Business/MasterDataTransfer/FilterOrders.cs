/*
 * Which orders a master-data transfer takes: all, those of one year, or those changed since the last transfer.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterOrders
    {
        public bool NoFilter { get; set; } = true;

        public bool ChangesSinceLastTransfer { get; set; }

        public int? FilterOrderYear { get; set; }
    }
}
