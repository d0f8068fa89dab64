// Stand-in for the UMarkt master-data transfer plug-in's interface (DMSStammdatenUMarkt.Interface): the outcome of one data transfer.
namespace DMSStammdatenUMarkt.Interface
{
    public class DataTransferResult
    {
        public ResultCode ResultCode { get; set; }

        /// <summary>The number of records taken over.</summary>
        public int Transferred { get; set; }
    }
}
