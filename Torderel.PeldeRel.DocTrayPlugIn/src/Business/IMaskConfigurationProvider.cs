// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.ObjectModel;

    /// <summary>A store of mask configurations for the mask parts (program parts) it provides.</summary>
    public interface IMaskConfigurationProvider
    {
        ReadOnlyCollection<string> ProvidedProgramParts { get; }

        IConfigurableMaskPart GetProgramPart(string programPart);

        bool SaveConfiguration(IAvailableMaskConfiguration configuration);

        bool ResetConfiguration(string programPart);

        bool CanResetConfiguration(string programPart);

        IAvailableMaskConfiguration GetConfiguration(string programPart, string configurationId);

        IAvailableMaskConfiguration GetDefaultConfiguration(string programPart);
    }
}
