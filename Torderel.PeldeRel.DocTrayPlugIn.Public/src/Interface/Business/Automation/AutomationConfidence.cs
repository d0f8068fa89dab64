// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business.Automation
{
    /// <summary>How sure the recognition is of a value (parsed from the recognition's confidence text).</summary>
    public enum AutomationConfidence
    {
        Unknown,
        Low,
        Medium,
        High,
    }
}
