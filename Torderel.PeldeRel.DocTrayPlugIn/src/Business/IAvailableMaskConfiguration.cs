// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>One saved configuration of a filing mask part: its controls' settings, by control name.</summary>
    public interface IAvailableMaskConfiguration : INotifyPropertyChanged
    {
        string Id { get; }

        /// <summary>The mask part (program part) the configuration is for.</summary>
        string ProgramPart { get; }

        string Name { get; set; }

        bool DefaultConfiguration { get; set; }

        IDictionary<string, IMaskControlConfiguration> ControlConfiguration { get; }

        /// <summary>The controls that contain other controls.</summary>
        IList<string> ControlContainer { get; }
    }
}
