namespace eXactScanning.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CURRENT_CULTURE {
            get {
                return ((string)(this["CURRENT_CULTURE"]));
            }
            set {
                this["CURRENT_CULTURE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ILLUMOBS {
            get {
                return ((string)(this["ILLUMOBS"]));
            }
            set {
                this["ILLUMOBS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DENSITY_BASE {
            get {
                return ((string)(this["DENSITY_BASE"]));
            }
            set {
                this["DENSITY_BASE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BTN_DE76 {
            get {
                return ((bool)(this["BTN_DE76"]));
            }
            set {
                this["BTN_DE76"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EXCEL_PATH {
            get {
                return ((string)(this["EXCEL_PATH"]));
            }
            set {
                this["EXCEL_PATH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EXPORT_FORMAT {
            get {
                return ((string)(this["EXPORT_FORMAT"]));
            }
            set {
                this["EXPORT_FORMAT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_M2 {
            get {
                return ((bool)(this["CHK_M2"]));
            }
            set {
                this["CHK_M2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_M3 {
            get {
                return ((bool)(this["CHK_M3"]));
            }
            set {
                this["CHK_M3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_DATE {
            get {
                return ((bool)(this["CHK_DATE"]));
            }
            set {
                this["CHK_DATE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_CONFIGURATION {
            get {
                return ((bool)(this["CHK_CONFIGURATION"]));
            }
            set {
                this["CHK_CONFIGURATION"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_PARAMETERS {
            get {
                return ((bool)(this["CHK_PARAMETERS"]));
            }
            set {
                this["CHK_PARAMETERS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CHK_DENSITIES {
            get {
                return ((bool)(this["CHK_DENSITIES"]));
            }
            set {
                this["CHK_DENSITIES"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_LAB {
            get {
                return ((bool)(this["CHK_LAB"]));
            }
            set {
                this["CHK_LAB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_XYZ {
            get {
                return ((bool)(this["CHK_XYZ"]));
            }
            set {
                this["CHK_XYZ"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_REFLECTANCE {
            get {
                return ((bool)(this["CHK_REFLECTANCE"]));
            }
            set {
                this["CHK_REFLECTANCE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_AUTO_EXPORT {
            get {
                return ((bool)(this["CHK_AUTO_EXPORT"]));
            }
            set {
                this["CHK_AUTO_EXPORT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CGATS_PATH {
            get {
                return ((string)(this["CGATS_PATH"]));
            }
            set {
                this["CGATS_PATH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DENSITY_STATUS {
            get {
                return ((string)(this["DENSITY_STATUS"]));
            }
            set {
                this["DENSITY_STATUS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BTN_DE00 {
            get {
                return ((bool)(this["BTN_DE00"]));
            }
            set {
                this["BTN_DE00"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BTN_M0M1 {
            get {
                return ((bool)(this["BTN_M0M1"]));
            }
            set {
                this["BTN_M0M1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BTN_M2 {
            get {
                return ((bool)(this["BTN_M2"]));
            }
            set {
                this["BTN_M2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BTN_M3 {
            get {
                return ((bool)(this["BTN_M3"]));
            }
            set {
                this["BTN_M3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DE76 {
            get {
                return ((bool)(this["DE76"]));
            }
            set {
                this["DE76"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_DE00 {
            get {
                return ((bool)(this["CHK_DE00"]));
            }
            set {
                this["CHK_DE00"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CHK_M0 {
            get {
                return ((bool)(this["CHK_M0"]));
            }
            set {
                this["CHK_M0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHK_M1 {
            get {
                return ((bool)(this["CHK_M1"]));
            }
            set {
                this["CHK_M1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CHK_SPOT_DENSITIES {
            get {
                return ((bool)(this["CHK_SPOT_DENSITIES"]));
            }
            set {
                this["CHK_SPOT_DENSITIES"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public string TXT_PATCH_COUNT {
            get {
                return ((string)(this["TXT_PATCH_COUNT"]));
            }
            set {
                this["TXT_PATCH_COUNT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public string TXT_PATCH_WIDTH {
            get {
                return ((string)(this["TXT_PATCH_WIDTH"]));
            }
            set {
                this["TXT_PATCH_WIDTH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string TXT_STRIP_COUNT {
            get {
                return ((string)(this["TXT_STRIP_COUNT"]));
            }
            set {
                this["TXT_STRIP_COUNT"] = value;
            }
        }
    }
}
