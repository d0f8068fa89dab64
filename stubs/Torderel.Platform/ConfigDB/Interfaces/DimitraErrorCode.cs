// Stand-in for the data-adaption tool's result codes.
namespace Torderel.ConfigDB.Interfaces
{
    public enum DimitraErrorCode
    {
        Success = 0,
        XmlFileNotFound = 1,
        DatapathNotFound = 2
    }
}
