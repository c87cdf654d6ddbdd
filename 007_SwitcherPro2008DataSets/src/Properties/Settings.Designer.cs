namespace SwitcherPro2008.Properties {
    
    
    /// <summary>
    /// The design database's connection strings: from the connectionStrings entries
    /// SwitcherPro2008.Properties.Settings.VistaDBConnectionString and ...SwitcherProConnectionString
    /// (under Mono, whose settings provider does not read connectionStrings, from the applicationSettings
    /// section SwitcherPro2008.Properties.Settings), else the default: the file SwitcherPro.db in the
    /// folder |DataDirectory| names (the program's folder unless the program sets it).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=|DataDirectory|/SwitcherPro.db")]
        public string VistaDBConnectionString {
            get {
                return ((string)(this["VistaDBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=|DataDirectory|/SwitcherPro.db")]
        public string SwitcherProConnectionString {
            get {
                return ((string)(this["SwitcherProConnectionString"]));
            }
        }
    }
}
