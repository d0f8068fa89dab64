// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Lets a mask overrule a configured value of one of its controls (by the control's key).</summary>
    public delegate bool ConfirmConfigurationValue(string key, ConfiguredProperty property, bool configuredValue);
}
