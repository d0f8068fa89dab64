// The document tray's public contract (project's own), written from its callers (122).
namespace PeldeRel.Dokumentekorb.Public.Business
{
    using PeldeRel.Dokumentekorb.Public.MessageContracts;

    /// <summary>Shows an automation's context information for the selected document in the tray's context window.</summary>
    public interface IContextInformationManager
    {
        void ShowContextInformation(ContextInformation contextInformation);
    }
}
