// Stand-in for the vendor framework's plug-in manager: loads plug-ins by key and registers their types.
namespace Torderel.Framework.PlugInModel
{
    public interface IPlugInManager
    {
        PlugInInfoCollection PlugIns { get; }

        /// <summary>Adds the plug-in of the key and activates it (once).</summary>
        void LoadPlugIn(string plugInName);

        /// <summary>Adds the plug-in of the key (configured in the context, see PlugInConfiguration); activates it where
        /// activate is true, else at the next ActivatePlugIns.</summary>
        void LoadPlugIn(Torderel.Framework.ConfigurationModel.IConfigurationContext configurationContext, string plugInName, bool activate);

        /// <summary>Adds the plug-in package of the key (a key whose configuration names its plug-ins with dependsOn)
        /// for the next ActivatePlugIns.</summary>
        void LoadPlugInPackage(Torderel.Framework.ConfigurationModel.IConfigurationContext configurationContext, string packageKey);

        /// <summary>Activates every added plug-in that is not active yet.</summary>
        void ActivatePlugIns();

        void ActivatePlugIns(bool throwOnError);

        bool IsPlugInLoaded(string plugInName);

        bool IsPlugInActive(string plugInName);
    }
}
