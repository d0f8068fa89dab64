namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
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
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources", typeof(Resources).Assembly);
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

        internal static string DocumentErrorBereich
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorBereich", resourceCulture);
            }
        }

        internal static string DocumentErrorEpilogueMany
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorEpilogueMany", resourceCulture);
            }
        }

        internal static string DocumentErrorEpilogueOne
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorEpilogueOne", resourceCulture);
            }
        }

        internal static string DocumentErrorOrdner
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorOrdner", resourceCulture);
            }
        }

        internal static string DocumentErrorOrdnerLink
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorOrdnerLink", resourceCulture);
            }
        }

        internal static string DocumentErrorOrdnerRegisterLink
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorOrdnerRegisterLink", resourceCulture);
            }
        }

        internal static string DocumentErrorPrologueMany
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorPrologueMany", resourceCulture);
            }
        }

        internal static string DocumentErrorPrologueOne
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorPrologueOne", resourceCulture);
            }
        }

        internal static string DocumentErrorRegister
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorRegister", resourceCulture);
            }
        }

        internal static string DocumentErrorRegisterLink
        {
            get
            {
                return ResourceManager.GetString("DocumentErrorRegisterLink", resourceCulture);
            }
        }

        internal static string Exc00001
        {
            get
            {
                return ResourceManager.GetString("Exc00001", resourceCulture);
            }
        }

        internal static string Exc00002
        {
            get
            {
                return ResourceManager.GetString("Exc00002", resourceCulture);
            }
        }

        internal static string Exc00003
        {
            get
            {
                return ResourceManager.GetString("Exc00003", resourceCulture);
            }
        }

        internal static string Exc00004
        {
            get
            {
                return ResourceManager.GetString("Exc00004", resourceCulture);
            }
        }

        internal static string Exc00005
        {
            get
            {
                return ResourceManager.GetString("Exc00005", resourceCulture);
            }
        }

        internal static string Exc00006
        {
            get
            {
                return ResourceManager.GetString("Exc00006", resourceCulture);
            }
        }

        internal static string IssueKeyFolderError
        {
            get
            {
                return ResourceManager.GetString("IssueKeyFolderError", resourceCulture);
            }
        }

        internal static string IssueKeyFolderLinkError
        {
            get
            {
                return ResourceManager.GetString("IssueKeyFolderLinkError", resourceCulture);
            }
        }

        internal static string IssueKeyRangeError
        {
            get
            {
                return ResourceManager.GetString("IssueKeyRangeError", resourceCulture);
            }
        }

        internal static string IssueKeyRegisterError
        {
            get
            {
                return ResourceManager.GetString("IssueKeyRegisterError", resourceCulture);
            }
        }

        internal static string IssueKeyRegisterLinkError
        {
            get
            {
                return ResourceManager.GetString("IssueKeyRegisterLinkError", resourceCulture);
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
    }
}
