// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Kind of an address; the Sdd codes STR, PF and GK and the institution codes map onto these.</summary>
    public enum EnumAddressType
    {
        UNKNOWN = 0,
        Undefined = UNKNOWN,
        STREET = 1,
        Street = STREET,
        POBOX = 2,
        POBox = POBOX,
        PostalBox = POBOX,
        BUSINESS = 3,
        BigPerson = BUSINESS,
    }
}
