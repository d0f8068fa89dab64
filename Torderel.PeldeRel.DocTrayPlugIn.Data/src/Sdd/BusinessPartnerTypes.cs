// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    /// <summary>Kinds of business partners the master data browses and numbers.</summary>
    public enum BusinessPartnerTypes
    {
        Select,
        Person,
        Organization,
        Customer,
        Supplier,
        Debitoren,
        Kreditoren,
    }
}
