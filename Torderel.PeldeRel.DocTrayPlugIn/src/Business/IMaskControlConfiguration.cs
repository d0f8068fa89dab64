// The document tray plug-in's contract (project's own), written from its callers (002, 069, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.ComponentModel;

    /// <summary>How one control of a filing mask is configured: its place, and whether it is shown, mandatory and sticky (kept for the next document).</summary>
    public interface IMaskControlConfiguration : INotifyPropertyChanged
    {
        string Name { get; }

        /// <summary>The control the control lies in, or empty.</summary>
        string Parent { get; }

        string AssociatedControl { get; }

        int Position { get; set; }

        bool Mandatory { get; set; }

        bool MandatoryChangeable { get; }

        bool Sticky { get; set; }

        bool StickyChangeable { get; }

        bool Visible { get; set; }

        bool VisibleChangeable { get; }
    }
}
