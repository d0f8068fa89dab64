// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.ComponentModel;

    /// <summary>What the mask-configuration page binds: a mask part, its configurations and the chosen one's controls.</summary>
    public interface IMaskPresentation : INotifyPropertyChanged
    {
        BindingList<IAvailableMaskConfiguration> AvailableMaskConfigurations { get; }

        BindingList<IMaskControlConfiguration> ControlsConfiguration { get; set; }

        IAvailableMaskConfiguration CurrentConfiguration { get; set; }

        IConfigurableMaskPart MaskPart { get; set; }

        bool MaskSelected { get; }

        bool ConfigurationSelected { get; }

        string OwnerType { get; set; }

        int? Owner { get; set; }

        bool IsEditable { get; }

        string ProgramPartEnum { get; set; }
    }
}
