namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string IssueKeyWrongErlediger
        {
            get
            {
                return ResourceManager.GetString("IssueKeyWrongErlediger", resourceCulture);
            }
        }

        internal static string PlugInId
        {
            get
            {
                return ResourceManager.GetString("PlugInId", resourceCulture);
            }
        }

        internal static string PlugInName
        {
            get
            {
                return ResourceManager.GetString("PlugInName", resourceCulture);
            }
        }

        internal static string Value_cannot_be_null
        {
            get
            {
                return ResourceManager.GetString("Value_cannot_be_null", resourceCulture);
            }
        }
    }
}
