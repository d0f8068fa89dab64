// The Sdd code lists that SddController compares the browse data with and the repo lacks (the generator's output for
// them is missing): flags, the client status, the kinds of address and communication usage, the communication media,
// and the kind of a tax-office relation. The numbers are the codes the Sdd data carries in those fields.
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    public enum EnumOptional
    {
        bJa = 1,
        kStatusMandant = 2,
        AvkArtAllgemein = 1,
        AvkArtGeschaeftlich = 2,
        AvkArtPrivat = 3,
        AvkArtMarktingsinformationen = 4,
        AvkArtMarktingsaktionen = 5,
        VkArtAllgemein = 1,
        VkArtGeschaeftlich = 2,
        VkArtPrivat = 3,
        VkArtBezahlmedium = 6,
        VkMediumTelefon = 1,
        VkMediumFax = 2,
        VkMediumEmail = 3,
        VkMediumUri = 4,
        VkMediumInternet = 5,
        VkMediumHomepage = 6,
    }

    public enum EnumFinanzamtsbeziehungVerwendungszweckArt
    {
        Berater = 1,
    }
}
