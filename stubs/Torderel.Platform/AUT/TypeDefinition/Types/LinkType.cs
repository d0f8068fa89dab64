// Stand-in for the task product's (AUT) kinds of links.
namespace Torderel.AUT.TypeDefinition.Types
{
    public enum LinkType
    {
        FilingDocument,
        Client,
        LawFile,
    }
}
