// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>The filing masks' configurations: which mask parts there are, their configurations, saving and resetting them, and applying one to a mask's controls.</summary>
    public interface IMaskConfigurationManager
    {
        IList<string> GetAvailableMaskParts();

        IMaskPresentation GetMaskPresentation(string maskPart, string ownerType, int? owner);

        IMaskPresentation GetConfigurationPresentation(string maskPart);

        IAvailableMaskConfiguration GetConfiguration(string maskPart, string configurationId);

        bool SaveConfiguration(IAvailableMaskConfiguration configuration);

        bool ResetConfiguration();

        bool CanResetConfiguration();

        bool ApplyConfiguration(IAvailableMaskConfiguration configuration, Control parentControl, ConfirmConfigurationValue confirmConfigurationValueDelegate);

        IList<string> GetMandatoryControls(IAvailableMaskConfiguration configuration, ConfirmConfigurationValue confirmConfigurationValueDelegate);
    }
}
