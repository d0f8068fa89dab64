// Stand-in for the UMarkt master-data transfer plug-in's interface (DMSStammdatenUMarkt.Interface): result codes of a data transfer.
namespace DMSStammdatenUMarkt.Interface
{
    public enum ResultCode
    {
        Success,
        NotFound,
        Error
    }
}
