// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>The tray's options as the client check holds them.</summary>
    public interface IDocTrayOptionService
    {
    }
}
