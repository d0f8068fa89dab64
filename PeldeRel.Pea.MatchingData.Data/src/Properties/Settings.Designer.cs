namespace PeldeRel.Pea.MatchingData.Data.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost\\TORDEREL_DBENGINE;Initial Catalog=D:\\SOURCES\\PEA\\CURRENT\\DBMAKE\\DB" +
            "\\PEA")]
        public string C__SOURCES_POSTEINGANGSASSISTENT_CURRENT_DBMAKE_DB_PEAConnectionString {
            get {
                return ((string)(this["C__SOURCES_POSTEINGANGSASSISTENT_CURRENT_DBMAKE_DB_PEAConnectionString"]));
            }
        }
    }
}
