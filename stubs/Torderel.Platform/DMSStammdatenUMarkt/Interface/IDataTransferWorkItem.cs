// Stand-in for the UMarkt master-data transfer plug-in's interface (DMSStammdatenUMarkt.Interface): the work item that takes master data from the accounting system into the DMS.
namespace DMSStammdatenUMarkt.Interface
{
    public interface IDataTransferWorkItem
    {
        DataTransferResult RunDataTransfer(DataTransferOptions options);
    }
}
