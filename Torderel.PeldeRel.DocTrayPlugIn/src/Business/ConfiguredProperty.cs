// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>The configurable properties of a mask control.</summary>
    public enum ConfiguredProperty
    {
        Visible,
        Mandatory,
        Sticky,
        Active,
        ActiveAndVisible,
    }
}
