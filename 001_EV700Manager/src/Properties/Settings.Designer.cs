namespace EV700Manager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>The language name (ToolSetting.Language) of the Japanese screens.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ja-JP")]
        public string JP_LANG {
            get {
                return ((string)(this["JP_LANG"]));
            }
        }
        
        /// <summary>Period of the device status poll, in milliseconds.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int StatusCheckInterval {
            get {
                return ((int)(this["StatusCheckInterval"]));
            }
        }
        
        /// <summary>Period of the device date and time display, in milliseconds.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int DateTimeInterval {
            get {
                return ((int)(this["DateTimeInterval"]));
            }
        }
        
        /// <summary>Period of the device status poll on the streaming screen, in milliseconds.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int StreamCheckInterval {
            get {
                return ((int)(this["StreamCheckInterval"]));
            }
        }
        
        /// <summary>User name of the device's web page (the control-port query over the web port).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EV700")]
        public string WebUserName {
            get {
                return ((string)(this["WebUserName"]));
            }
        }
        
        /// <summary>Password of the device's web page.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<password>")]
        public string WebPassword {
            get {
                return ((string)(this["WebPassword"]));
            }
        }
    }
}
