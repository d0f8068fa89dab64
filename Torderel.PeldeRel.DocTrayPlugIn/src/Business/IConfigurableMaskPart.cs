// The document tray plug-in's mask-configuration contract (project's own), written from its callers (002, 058, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.ComponentModel;

    /// <summary>A part of a filing mask that can be configured, with its configurations.</summary>
    public interface IConfigurableMaskPart
    {
        /// <summary>The part's key (program part).</summary>
        string Type { get; }

        string Name { get; }

        BindingList<IAvailableMaskConfiguration> Configurations { get; }
    }
}
