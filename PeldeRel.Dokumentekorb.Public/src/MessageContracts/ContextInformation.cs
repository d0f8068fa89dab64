// The document tray's public contract (project's own), written from its callers (122).
namespace PeldeRel.Dokumentekorb.Public.MessageContracts
{
    /// <summary>The context information an automation shows for a document (a new one is empty: nothing to show).</summary>
    public class ContextInformation
    {
    }
}
