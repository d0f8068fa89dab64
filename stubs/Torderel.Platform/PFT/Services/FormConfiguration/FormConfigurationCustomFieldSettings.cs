// Stand-in for the older form-configuration product's stored field of a mask configuration.
namespace PFT.Services.FormConfiguration
{
    using System;

    public class FormConfigurationCustomFieldSettings
    {
        public Guid MetaKey { get; set; }

        public int Position { get; set; }

        public bool Visible { get; set; }

        public bool Mandatory { get; set; }

        public bool Sticky { get; set; }
    }
}
