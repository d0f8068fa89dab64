namespace PeldeRel.Configuration.Data.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\TORDEREL_DBENGINE;Initial Catalog=dbhost.example\\C$\\TORDEREL\\DATEN\\PELDEREL\\" +
            "DATA\\STANDARD\\DMSDB;Integrated Security=True")]
        public string ConnectionString {
            get {
                return ((string)(this["ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\TORDEREL_DBENGINE;Initial Catalog=dbhost.example\\C$\\TORDEREL\\DATEN\\PELDEREL\\" +
            "DATA\\STANDARD\\DMSDB;Integrated Security=True")]
        public string STANDARD_DMSDBConnectionString {
            get {
                return ((string)(this["STANDARD_DMSDBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\TORDEREL_DBENGINE;Initial Catalog=dbhost.example\\C$\\TORDEREL\\DATEN\\PELDEREL\\" +
            "DATA\\STANDARD\\DMSDB;Integrated Security=True")]
        public string V0AA137_C__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString {
            get {
                return ((string)(this["V0AA137_C__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\TORDEREL_DBENGINE;Initial Catalog=dbhost.example\\C$\\TORDEREL\\DATEN\\PELDEREL\\" +
            "DATA\\STANDARD\\DMSDB;Integrated Security=True")]
        public string VMV4026_C__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString {
            get {
                return ((string)(this["VMV4026_C__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\TORDEREL_DBENGINE;Initial Catalog=dbhost.example\\C$\\TORDEREL\\DATEN\\PELDEREL\\" +
            "DATA\\STANDARD\\DMSDB;Integrated Security=True")]
        public string V001941_D__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString {
            get {
                return ((string)(this["V001941_D__TORDEREL_DATEN_PELDEREL_DATA_STANDARD_DMSDBConnectionString"]));
            }
        }
    }
}
