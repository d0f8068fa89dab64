// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    /// <summary>Which clients a list holds.</summary>
    public enum ClientState
    {
        AllClients,
        ActiveClients,
        InactiveClients,
    }
}
