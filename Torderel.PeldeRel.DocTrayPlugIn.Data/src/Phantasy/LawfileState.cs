// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Phantasy
{
    /// <summary>Which case files a list holds.</summary>
    public enum LawfileState
    {
        All,
        Active,
        Discarded,
    }
}
