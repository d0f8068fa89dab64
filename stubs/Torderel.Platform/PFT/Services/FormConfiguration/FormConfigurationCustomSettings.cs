// Stand-in for the older form-configuration product's stored user settings (PFT.Services.FormConfiguration), which the
// tray's mask configuration reads once to take over a user's earlier masks.
namespace PFT.Services.FormConfiguration
{
    using System.Collections.Generic;

    public class FormConfigurationCustomSettings
    {
        public List<FormConfigurationCustomMaskSettings> CustomMasks { get; set; } = new List<FormConfigurationCustomMaskSettings>();
    }
}
