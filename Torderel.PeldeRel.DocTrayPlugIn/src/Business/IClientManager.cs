// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>What the client check asks of the installation.</summary>
    public interface IClientManager
    {
        /// <summary>Whether the accounting assistant (Buchungsassistent) is installed.</summary>
        bool IsBuchungsassistentInstalled { get; }
    }
}
