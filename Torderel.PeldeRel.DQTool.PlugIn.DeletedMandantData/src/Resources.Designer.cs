namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class for looking up localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DeletedMandantDocuments
        {
            get { return ResourceManager.GetString("DeletedMandantDocuments", resourceCulture); }
        }

        internal static string DeletedMandantReceipts
        {
            get { return ResourceManager.GetString("DeletedMandantReceipts", resourceCulture); }
        }

        internal static string DescriptionText
        {
            get { return ResourceManager.GetString("DescriptionText", resourceCulture); }
        }

        internal static string DispayNameText
        {
            get { return ResourceManager.GetString("DispayNameText", resourceCulture); }
        }

        internal static string PlugInId
        {
            get { return ResourceManager.GetString("PlugInId", resourceCulture); }
        }

        internal static string PlugInNameText
        {
            get { return ResourceManager.GetString("PlugInNameText", resourceCulture); }
        }

        internal static string ProtocolPluginText
        {
            get { return ResourceManager.GetString("ProtocolPluginText", resourceCulture); }
        }
    }
}
