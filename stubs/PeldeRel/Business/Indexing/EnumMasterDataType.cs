// Stand-in for the new DMS: the kind of master data a domain holds.
namespace PeldeRel.Business.Indexing
{
    public enum EnumMasterDataType
    {
        Individual,
        Tax,
        LAW,
        Client,
        CaseFile,
    }
}
