/*
 * The plug-in's texts and id, read from Properties/Resources.resx.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Properties.Resources", typeof(Resources).Assembly));

        internal static string PlugInId => ResourceManager.GetString("PlugInId");

        internal static string PlugInNameText => ResourceManager.GetString("PlugInNameText");

        internal static string DisplayNameText => ResourceManager.GetString("DisplayNameText");

        internal static string DescriptionText => ResourceManager.GetString("DescriptionText");

        internal static string DeletedSeminarDocuments => ResourceManager.GetString("DeletedSeminarDocuments");
    }
}
