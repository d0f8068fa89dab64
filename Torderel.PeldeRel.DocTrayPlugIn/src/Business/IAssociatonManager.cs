// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>The associations (chambers) component's archive access.</summary>
    public interface IAssociatonManager
    {
    }
}
