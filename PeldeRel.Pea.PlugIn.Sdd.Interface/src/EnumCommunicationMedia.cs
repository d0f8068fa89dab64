// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Medium of a communication link.</summary>
    public enum EnumCommunicationMedia
    {
        Other = 0,
        Phone = 1,
        Telephone = Phone,
        Telefon = Phone,
        Fax = 2,
        MobilePhone = 3,
        EMail = 4,
        Email = EMail,
        Internet = 5,
        Website = 6,
        Uri = 7,
        BTX = 8,
        Data = 9,
        NFX = 10,
    }
}
