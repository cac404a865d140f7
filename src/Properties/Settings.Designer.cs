namespace VisualQualite.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FINESS {
            get {
                return ((string)(this["FINESS"]));
            }
            set {
                this["FINESS"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Statut {
            get {
                return ((string)(this["Statut"]));
            }
            set {
                this["Statut"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirSSRDGF {
            get {
                return ((bool)(this["UseDefaultDirSSRDGF"]));
            }
            set {
                this["UseDefaultDirSSRDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserSSRDGF {
            get {
                return ((string)(this["RepSauvAnonymiserSSRDGF"]));
            }
            set {
                this["RepSauvAnonymiserSSRDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvSortie {
            get {
                return ((string)(this["RepSauvSortie"]));
            }
            set {
                this["RepSauvSortie"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UseDefautPeriode {
            get {
                return ((string)(this["UseDefautPeriode"]));
            }
            set {
                this["UseDefautPeriode"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirSSROQN {
            get {
                return ((bool)(this["UseDefaultDirSSROQN"]));
            }
            set {
                this["UseDefaultDirSSROQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepDonneesTelechargees {
            get {
                return ((string)(this["RepDonneesTelechargees"]));
            }
            set {
                this["RepDonneesTelechargees"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserHADDGF {
            get {
                return ((string)(this["RepSauvAnonymiserHADDGF"]));
            }
            set {
                this["RepSauvAnonymiserHADDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserMCODGF {
            get {
                return ((string)(this["RepSauvAnonymiserMCODGF"]));
            }
            set {
                this["RepSauvAnonymiserMCODGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserPSYDGF {
            get {
                return ((string)(this["RepSauvAnonymiserPSYDGF"]));
            }
            set {
                this["RepSauvAnonymiserPSYDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirHADDGF {
            get {
                return ((bool)(this["UseDefaultDirHADDGF"]));
            }
            set {
                this["UseDefaultDirHADDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirMCODGF {
            get {
                return ((bool)(this["UseDefaultDirMCODGF"]));
            }
            set {
                this["UseDefaultDirMCODGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirPSYDGF {
            get {
                return ((bool)(this["UseDefaultDirPSYDGF"]));
            }
            set {
                this["UseDefaultDirPSYDGF"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirPSYOQN {
            get {
                return ((bool)(this["UseDefaultDirPSYOQN"]));
            }
            set {
                this["UseDefaultDirPSYOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirMCOOQN {
            get {
                return ((bool)(this["UseDefaultDirMCOOQN"]));
            }
            set {
                this["UseDefaultDirMCOOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDefaultDirHADOQN {
            get {
                return ((bool)(this["UseDefaultDirHADOQN"]));
            }
            set {
                this["UseDefaultDirHADOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserSSROQN {
            get {
                return ((string)(this["RepSauvAnonymiserSSROQN"]));
            }
            set {
                this["RepSauvAnonymiserSSROQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserPSYOQN {
            get {
                return ((string)(this["RepSauvAnonymiserPSYOQN"]));
            }
            set {
                this["RepSauvAnonymiserPSYOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserMCOOQN {
            get {
                return ((string)(this["RepSauvAnonymiserMCOOQN"]));
            }
            set {
                this["RepSauvAnonymiserMCOOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RepSauvAnonymiserHADOQN {
            get {
                return ((string)(this["RepSauvAnonymiserHADOQN"]));
            }
            set {
                this["RepSauvAnonymiserHADOQN"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Champ {
            get {
                return ((string)(this["Champ"]));
            }
            set {
                this["Champ"] = value;
            }
        }
    }
}
