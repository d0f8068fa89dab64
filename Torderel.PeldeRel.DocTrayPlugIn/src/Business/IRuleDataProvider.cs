// The document tray plug-in's contract (project's own), written from its callers (002, 069, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.ComponentModel;

    /// <summary>A filing mask the rules engine fills: the rules hear of its property changes and set its properties.</summary>
    public interface IRuleDataProvider : INotifyPropertyChanged
    {
    }
}
