/*
 * The namespace PeldeRel.Migration.ServiceContracts.Constants, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.ServiceContracts.Constants
{
    internal static class NamespaceMarker
    {
    }
}
