// The document tray plug-in's contract (project's own), written from its callers (002, 003, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>The tax-office filing mask's presentation (002's IndexMaskPresentation), as validators and rules see it.</summary>
    public interface IIndexMaskPresentation
    {
    }
}
