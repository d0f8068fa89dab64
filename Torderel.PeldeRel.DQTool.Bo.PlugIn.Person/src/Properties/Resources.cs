using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.ComponentModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties
{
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
                    ResourceManager resourceManager = new ResourceManager("Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties.Resources", typeof(Resources).GetTypeInfo().Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DescriptionText
        {
            get
            {
                return ResourceManager.GetString("DescriptionText", resourceCulture);
            }
        }

        internal static string DisplayNameText
        {
            get
            {
                return ResourceManager.GetString("DisplayNameText", resourceCulture);
            }
        }

        internal static string Exc00001
        {
            get
            {
                return ResourceManager.GetString("Exc00001", resourceCulture);
            }
        }

        internal static string NotRunning
        {
            get
            {
                return ResourceManager.GetString("NotRunning", resourceCulture);
            }
        }

        internal static string PlugInId
        {
            get
            {
                return ResourceManager.GetString("PlugInId", resourceCulture);
            }
        }

        internal static string PlugInNameText
        {
            get
            {
                return ResourceManager.GetString("PlugInNameText", resourceCulture);
            }
        }

        internal static string SddFindValuesForAutomaticCleanUp
        {
            get
            {
                return ResourceManager.GetString("SddFindValuesForAutomaticCleanUp", resourceCulture);
            }
        }
    }
}
