// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Phantasy
{
    /// <summary>A case file in the filing mask's pick list.</summary>
    public interface IBrowseLawfile
    {
        string ID { get; }

        string RegisterNummer { get; }

        string Kurzrubrum { get; }

        string Sachbearbeiter { get; }

        string DisplayName { get; }
    }
}
