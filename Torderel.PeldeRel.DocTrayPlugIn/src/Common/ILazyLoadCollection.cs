// The document tray plug-in's contract of a pick list that reads its entries on first need (project's own), written
// from its callers (071's archive-data views, which load the presentation's selected entry into a list not yet read)
// and its implementer (117's LazyLoadCollection).
namespace Torderel.PeldeRel.DocTrayPlugIn.Common
{
    public interface ILazyLoadCollection
    {
        bool IsLoaded { get; }

        bool LoadSingleValue(object presentation, bool synchronous);
    }
}
