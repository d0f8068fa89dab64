namespace PeldeRel.Pea.DocTrayData.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost\\TORDEREL_DBENGINE;Initial Catalog=C:\\TORDEREL\\DATEN\\K0005210\\DAT" +
            "A\\STANDARD\\DOCTRAY;Integrated Security=True")]
        public string C__SOURCES_POSTEINGANGSASSISTENT_CURRENT_DBMAKE_DB_DOCTRAY2ConnectionString {
            get {
                return ((string)(this["C__SOURCES_POSTEINGANGSASSISTENT_CURRENT_DBMAKE_DB_DOCTRAY2ConnectionStr" +
                        "ing"]));
            }
        }
    }
}
