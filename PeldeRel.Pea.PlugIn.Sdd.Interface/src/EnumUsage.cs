// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Usage of an address, communication or tax-office link. Office is the communication the matching tables read:
    /// a client's general or business contact (COMMUNICATION) and an institution's main number (its default relation,
    /// the same usage). Tax is the advisor relation.</summary>
    public enum EnumUsage
    {
        ALL = 0,
        EB = 1,
        PRIV = 2,
        NEWSLETTER = 3,
        MARKETING = 4,
        COMMUNICATION = 5,
        PAYMENT = 6,
        ADVISOR = 7,
        Tax = ADVISOR,
        DefaultRelation = COMMUNICATION,
        Office = COMMUNICATION,
    }
}
