// Stand-in for the older form-configuration product's stored mask (one user configuration of a mask).
namespace PFT.Services.FormConfiguration
{
    using System;
    using System.Collections.Generic;

    public class FormConfigurationCustomMaskSettings
    {
        public Guid Key { get; set; }

        public Guid MetaKey { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public List<FormConfigurationCustomFieldSettings> CustomFields { get; set; } = new List<FormConfigurationCustomFieldSettings>();
    }
}
