// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Usage of an address, communication or tax-office link. Office is the institutions' default relation and Tax the advisor relation, the usages the matching tables read.</summary>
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
        DefaultRelation = 8,
        Office = DefaultRelation,
    }
}
