// Stand-in for the vendor framework's plug-in manager: loads plug-ins by key and registers their types.
namespace Torderel.Framework.PlugInModel
{
    public interface IPlugInManager
    {
        PlugInInfoCollection PlugIns { get; }

        /// <summary>Adds the plug-in of the key and activates it (once).</summary>
        void LoadPlugIn(string plugInName);

        /// <summary>Activates every added plug-in that is not active yet.</summary>
        void ActivatePlugIns();

        bool IsPlugInLoaded(string plugInName);

        bool IsPlugInActive(string plugInName);
    }
}
